/*
 * Carries a single required int32, the buy type, as protobuf field 1. SetBuyType marks it present
 * and drops the cached size, and the size, write and merge methods handle only that field.
 */
namespace game.message {
  /// <summary>buySth request: what to buy.</summary>
  [global::System.Serializable]
  public class CSBuySth : PacketDistributed {
    public const int buyTypeFieldNumber = 1;
    private bool hasBuyType;
    private int buyType_;
    public bool HasBuyType {
      get {
        return hasBuyType;
      }
    }
    public int BuyType {
      get {
        return buyType_;
      }
      set {
        SetBuyType(value);
      }
    }
    public void SetBuyType(int value) {
      hasBuyType = true;
      buyType_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBuyType) {
        // The size is one tag byte plus a varint: a buy type of 3 costs 2 bytes, and 200 costs 3.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, BuyType);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBuyType) {
        output.WriteInt32(1, BuyType);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSBuySth _this = (CSBuySth) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          // Tag 8 is field 1 as a varint; every other tag is skipped, and a second field 1
          // overwrites the first.
          case 8: {
            _this.BuyType = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Fails until BuyType has been set at least once, even if it was set to 0.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasBuyType) return false;
      return true;
    }
  }
}
