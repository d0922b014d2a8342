using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Friend search result.</summary>
  [Serializable]
  public class SCSearchFriend : PacketDistributed {
    private bool hasFriend_info;
    private PBFriend friend_info_ = new PBFriend();
    public bool HasFriend_info { get { return hasFriend_info; } }
    public PBFriend Friend_info { get { return friend_info_; } set { SetFriend_info(value); } }
    public void SetFriend_info(PBFriend value) { hasFriend_info = true; friend_info_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasFriend_info) {
        int msgSize = Friend_info.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasFriend_info) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) Friend_info.SerializedSize());
        Friend_info.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCSearchFriend _this = (SCSearchFriend) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { PBFriend sub = new PBFriend(); input.ReadMessage(sub); _this.Friend_info = sub; break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (HasFriend_info && !Friend_info.IsInitialized()) return false;
      return true;
    }
  }
}
