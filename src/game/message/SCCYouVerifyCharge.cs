/*
 * Carries a charge verification reply: result, goods id and player currency as varint fields 1 to
 * 3, and an order id string as field 4. Each setter marks its field present and clears the cached
 * size. SerializedSize and WriteTo count and emit only present fields in ascending order, and
 * MergeFrom maps tags back through the setters. IsInitialized requires all four fields, so a reply
 * missing any of them fails that check even though WriteTo still encodes it.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCCYouVerifyCharge : PacketDistributed {
    public const int resultFieldNumber = 1;
    private bool hasResult;
    private int result_;
    public bool HasResult {
      get {
        return hasResult;
      }
    }
    public int Result {
      get {
        return result_;
      }
      set {
        SetResult(value);
      }
    }
    /// <summary>
    /// Any value, including 0, marks the field present.
    /// </summary>
    public void SetResult(int value) {
      hasResult = true;
      result_ = value;
      memoizedSerializedSize = -1;
    }

    public const int goodsIdFieldNumber = 2;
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
    public void SetGoodsId(int value) {
      hasGoodsId = true;
      goodsId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int playerDollarFieldNumber = 3;
    private bool hasPlayerDollar;
    private int playerDollar_;
    public bool HasPlayerDollar {
      get {
        return hasPlayerDollar;
      }
    }
    public int PlayerDollar {
      get {
        return playerDollar_;
      }
      set {
        SetPlayerDollar(value);
      }
    }
    public void SetPlayerDollar(int value) {
      hasPlayerDollar = true;
      playerDollar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int orderIdFieldNumber = 4;
    private bool hasOrderId;
    /// <summary>
    /// Starts as string.Empty with hasOrderId false. Only SetOrderId or a decoded tag 34 marks it
    /// present.
    /// </summary>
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

    /// <summary>
    /// Cached on first call; setting a field afterwards clears it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Example: Result 1, GoodsId 100 and PlayerDollar 200 with no order id give 2 + 2 + 3 = 7
    /// bytes, since 200 needs a two-byte varint.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasResult) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Result);
      }
      if (HasGoodsId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GoodsId);
      }
      if (HasPlayerDollar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, PlayerDollar);
      }
      if (HasOrderId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, OrderId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    /// <summary>
    /// Writes fields in order 1 to 4 and skips any whose flag is clear. No required-field check
    /// happens here.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasResult) {
        output.WriteInt32(1, Result);
      }
      if (HasGoodsId) {
        output.WriteInt32(2, GoodsId);
      }
      if (HasPlayerDollar) {
        output.WriteInt32(3, PlayerDollar);
      }
      if (HasOrderId) {
        output.WriteString(4, OrderId);
      }
    }

    /// <summary>
    /// Tags 8, 16, 24 and 34 map to fields 1 to 4. Unknown tags fall to default, which skips
    /// their value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCCYouVerifyCharge _this = (SCCYouVerifyCharge) _base;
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
            _this.Result = input.ReadInt32();
            break;
          }
          case 16: {
            _this.GoodsId = input.ReadInt32();
            break;
          }
          case 24: {
            _this.PlayerDollar = input.ReadInt32();
            break;
          }
          case 34: {
            _this.OrderId = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// All four flags must be set; the values themselves are not range-checked.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasResult) return false;
      if (!hasGoodsId) return false;
      if (!hasPlayerDollar) return false;
      if (!hasOrderId) return false;
      return true;
    }
  }
}
