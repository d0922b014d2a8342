/*
 * Holds a charge-verification request of three int fields and three string fields and converts it
 * to and from the protocol buffer wire format. Every setter raises that field's has-flag and
 * clears the cached byte size. SerializedSize and WriteTo cover only flagged fields, in
 * field-number order. MergeFrom feeds each known tag through the setters until the input ends.
 * IsInitialized requires all six fields to be set.
 */
namespace game.message {
  /// <summary>Charge verification request of every platform (Verify91Charge, Verify360Charge, VerifyAlipayCharge): the receipt to verify.</summary>
  [global::System.Serializable]
  public class CSVerifyCharge : PacketDistributed {
    public const int goodsIdFieldNumber = 1;
    private bool hasGoodsId;
    private int goodsId_;
    public bool HasGoodsId {
      get {
        return hasGoodsId;
      }
    }
    public int GoodsId {
      get {
        return goodsId_;
      }
      set {
        SetGoodsId(value);
      }
    }
    /// <summary>
    /// Raises the flag and clears the size cache, so an explicit GoodsId of 0 is still written.
    /// </summary>
    public void SetGoodsId(int value) {
      hasGoodsId = true;
      goodsId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int productIdFieldNumber = 2;
    private bool hasProductId;
    private string productId_ = string.Empty;
    public bool HasProductId {
      get {
        return hasProductId;
      }
    }
    public string ProductId {
      get {
        return productId_;
      }
      set {
        SetProductId(value);
      }
    }
    public void SetProductId(string value) {
      hasProductId = true;
      productId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int priceFieldNumber = 3;
    private bool hasPrice;
    /// <summary>
    /// An int field, so a negative Price is written as a ten-byte varint plus its one-byte tag: 11
    /// bytes instead of at most 6.
    /// </summary>
    private int price_;
    public bool HasPrice {
      get {
        return hasPrice;
      }
    }
    public int Price {
      get {
        return price_;
      }
      set {
        SetPrice(value);
      }
    }
    public void SetPrice(int value) {
      hasPrice = true;
      price_ = value;
      memoizedSerializedSize = -1;
    }

    public const int orderIdFieldNumber = 4;
    private bool hasOrderId;
    private string orderId_ = string.Empty;
    public bool HasOrderId {
      get {
        return hasOrderId;
      }
    }
    public string OrderId {
      get {
        return orderId_;
      }
      set {
        SetOrderId(value);
      }
    }
    public void SetOrderId(string value) {
      hasOrderId = true;
      orderId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int userIdFieldNumber = 5;
    private bool hasUserId;
    private string userId_ = string.Empty;
    public bool HasUserId {
      get {
        return hasUserId;
      }
    }
    public string UserId {
      get {
        return userId_;
      }
      set {
        SetUserId(value);
      }
    }
    public void SetUserId(string value) {
      hasUserId = true;
      userId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int zoneIdFieldNumber = 6;
    private bool hasZoneId;
    private int zoneId_;
    public bool HasZoneId {
      get {
        return hasZoneId;
      }
    }
    public int ZoneId {
      get {
        return zoneId_;
      }
      set {
        SetZoneId(value);
      }
    }
    public void SetZoneId(int value) {
      hasZoneId = true;
      zoneId_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Holds -1 while the size is unknown; any setter puts it back to -1.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// A cached total is returned as is. Otherwise, for example, GoodsId 5 (2 bytes) plus OrderId
    /// "A1" (1 + 1 + 2 = 4 bytes) gives 6, which is then stored.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasGoodsId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, GoodsId);
      }
      if (HasProductId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, ProductId);
      }
      if (HasPrice) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Price);
      }
      if (HasOrderId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, OrderId);
      }
      if (HasUserId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, UserId);
      }
      if (HasZoneId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, ZoneId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Refreshes the cached size before the fields are emitted.
      int size = SerializedSize();
      if (HasGoodsId) {
        output.WriteInt32(1, GoodsId);
      }
      if (HasProductId) {
        output.WriteString(2, ProductId);
      }
      if (HasPrice) {
        output.WriteInt32(3, Price);
      }
      if (HasOrderId) {
        output.WriteString(4, OrderId);
      }
      if (HasUserId) {
        output.WriteString(5, UserId);
      }
      if (HasZoneId) {
        output.WriteInt32(6, ZoneId);
      }
    }

    /// <summary>
    /// Fills and returns the object given as _base, which must be a CSVerifyCharge. Unknown tags
    /// are skipped, and a repeated field keeps its last value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSVerifyCharge _this = (CSVerifyCharge) _base;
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
          case 8: {
            _this.GoodsId = input.ReadInt32();
            break;
          }
          case 18: {
            _this.ProductId = input.ReadString();
            break;
          }
          // Tag 24 is (3 << 3) | 0, so Price is accepted only when it is encoded as a varint.
          case 24: {
            _this.Price = input.ReadInt32();
            break;
          }
          case 34: {
            _this.OrderId = input.ReadString();
            break;
          }
          case 42: {
            _this.UserId = input.ReadString();
            break;
          }
          // Tag 48 is (6 << 3) | 0, the varint encoding of ZoneId.
          case 48: {
            _this.ZoneId = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Each of the six fields must have been set at least once; values themselves are not checked.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasGoodsId) return false;
      if (!hasProductId) return false;
      if (!hasPrice) return false;
      if (!hasOrderId) return false;
      if (!hasUserId) return false;
      if (!hasZoneId) return false;
      return true;
    }
  }
}
