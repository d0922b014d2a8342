using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>buySth request: what to buy.</summary>
  [Serializable]
  public class CSBuySth : PacketDistributed {
    private bool hasBuyType;
    private int buyType_;
    public bool HasBuyType { get { return hasBuyType; } }
    public int BuyType { get { return buyType_; } set { SetBuyType(value); } }
    public void SetBuyType(int value) { hasBuyType = true; buyType_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasBuyType) size += CodedOutputStream.ComputeInt32Size(1, BuyType);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBuyType) output.WriteInt32(1, BuyType);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSBuySth _this = (CSBuySth) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.BuyType = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasBuyType) return false;
      return true;
    }
  }
}
