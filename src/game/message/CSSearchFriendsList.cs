using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>SearchFriendsList request: the player id searched for.</summary>
  [Serializable]
  public class CSSearchFriendsList : PacketDistributed {
    private bool hasPlayerId;
    private long playerId_;
    public bool HasPlayerId { get { return hasPlayerId; } }
    public long PlayerId { get { return playerId_; } set { SetPlayerId(value); } }
    public void SetPlayerId(long value) { hasPlayerId = true; playerId_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasPlayerId) size += CodedOutputStream.ComputeInt64Size(1, PlayerId);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasPlayerId) output.WriteInt64(1, PlayerId);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSSearchFriendsList _this = (CSSearchFriendsList) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.PlayerId = input.ReadInt64(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasPlayerId) return false;
      return true;
    }
  }
}
