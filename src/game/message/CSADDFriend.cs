using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>ADDFriend request: the guid of the player to befriend.</summary>
  [Serializable]
  public class CSADDFriend : PacketDistributed {
    private bool hasPlayerGuid;
    private long playerGuid_;
    public bool HasPlayerGuid { get { return hasPlayerGuid; } }
    public long PlayerGuid { get { return playerGuid_; } set { SetPlayerGuid(value); } }
    public void SetPlayerGuid(long value) { hasPlayerGuid = true; playerGuid_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasPlayerGuid) size += CodedOutputStream.ComputeInt64Size(1, PlayerGuid);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasPlayerGuid) output.WriteInt64(1, PlayerGuid);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSADDFriend _this = (CSADDFriend) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.PlayerGuid = input.ReadInt64(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasPlayerGuid) return false;
      return true;
    }
  }
}
