/*
 * Carries a gift-code reward: optional base and bag records, dollar and money amounts, a list of
 * card ids and a message text, converted to and from the protobuf wire format. Setters and
 * AddCardId flag or append a value and clear the cached size. SerializedSize sums only the present
 * fields plus every card id, and WriteTo emits them in field order, with nested records
 * length-prefixed and card ids unpacked. MergeFrom reads until end of input, replacing records,
 * keeping the last scalar value and appending each card id.
 */
namespace game.message {
  /// <summary>Gift code reward: dollar, money, cards and a message.</summary>
  [global::System.Serializable]
  public class SCSgHotScode : PacketDistributed {
    public const int baseDataFieldNumber = 1;
    private bool hasBaseData;
    /// <summary>
    /// Starts as an empty record so BaseData is never null; HasBaseData decides whether it is sent,
    /// and the bag record follows the same rule.
    /// </summary>
    private global::game.message.PBUserBaseData baseData_ = new global::game.message.PBUserBaseData();
    public bool HasBaseData {
      get {
        return hasBaseData;
      }
    }
    public global::game.message.PBUserBaseData BaseData {
      get { return baseData_; }
      set {
        SetBaseData(value);
      }
    }
    /// <summary>
    /// Expects a non-null record, which SerializedSize and WriteTo measure and encode once it is
    /// flagged.
    /// </summary>
    public void SetBaseData(global::game.message.PBUserBaseData value) {
      hasBaseData = true;
      baseData_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagDataFieldNumber = 2;
    private bool hasBagData;
    private global::game.message.PBUserBagData bagData_ = new global::game.message.PBUserBagData();
    public bool HasBagData {
      get {
        return hasBagData;
      }
    }
    public global::game.message.PBUserBagData BagData {
      get { return bagData_; }
      set {
        SetBagData(value);
      }
    }
    public void SetBagData(global::game.message.PBUserBagData value) {
      hasBagData = true;
      bagData_ = value;
      memoizedSerializedSize = -1;
    }

    public const int dollarFieldNumber = 3;
    private bool hasDollar;
    private int dollar_;
    public bool HasDollar {
      get {
        return hasDollar;
      }
    }
    public int Dollar {
      get {
        return dollar_;
      }
      set {
        SetDollar(value);
      }
    }
    public void SetDollar(int value) {
      hasDollar = true;
      dollar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int moneyFieldNumber = 4;
    private bool hasMoney;
    private int money_;
    public bool HasMoney {
      get {
        return hasMoney;
      }
    }
    public int Money {
      get {
        return money_;
      }
      set {
        SetMoney(value);
      }
    }
    public void SetMoney(int value) {
      hasMoney = true;
      money_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardIdFieldNumber = 5;
    private Google.ProtocolBuffers.Collections.PopsicleList<int> cardId_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    /// <summary>
    /// A read-only view; add ids through AddCardId so that the cached size is reset.
    /// </summary>
    public global::System.Collections.Generic.IList<int> cardIdList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(cardId_);
      }
    }
    public int cardIdCount {
      get { return cardId_.Count; }
    }
    public int GetCardId(int index) {
      return cardId_[index];
    }
    public void AddCardId(int value) {
      cardId_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int otherMsgFieldNumber = 6;
    private bool hasOtherMsg;
    private string otherMsg_ = string.Empty;
    public bool HasOtherMsg {
      get {
        return hasOtherMsg;
      }
    }
    public string OtherMsg {
      get {
        return otherMsg_;
      }
      set {
        SetOtherMsg(value);
      }
    }
    public void SetOtherMsg(string value) {
      hasOtherMsg = true;
      otherMsg_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 until computed; only this class's setters and AddCardId reset it, so nested records
    /// should be complete before sizing.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBaseData) {
        // Both records use the same layout of tag byte, length varint and payload, so a 90-byte
        // record costs 1 + 1 + 90 = 92.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      if (HasBagData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      }
      if (HasDollar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Dollar);
      }
      if (HasMoney) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Money);
      }
      { int dataSize = 0;
        foreach (int element in cardIdList) {
          // Values are counted here without their tags; a negative id still costs 10 bytes.
          dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        // Adds one tag byte per id, because field 5 with wire type 0 encodes as 40, which fits in
        // one varint byte: ids 7 and 200 cost (1 + 2) + 2 = 5 bytes.
        size += 1 * cardId_.Count;
      }
      if (HasOtherMsg) {
        // Tag, UTF-8 length varint, then the bytes; a 3-byte message costs 5.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(6, OtherMsg);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBaseData) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
      if (HasDollar) {
        output.WriteInt32(3, Dollar);
      }
      if (HasMoney) {
        output.WriteInt32(4, Money);
      }
      // Each id is written with its own tag, the unpacked form that the one-byte-per-id count
      // above assumes.
      if (cardId_.Count > 0) {
        foreach (int element in cardIdList) {
          output.WriteInt32(5, element);
        }
      }
      if (HasOtherMsg) {
        output.WriteString(6, OtherMsg);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCSgHotScode _this = (SCSgHotScode) _base;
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
          // Tags 10 and 18 are fields 1 and 2, length-delimited; each occurrence replaces the
          // stored record with a newly read one.
          case 10: {
            global::game.message.PBUserBaseData subBuilder = new global::game.message.PBUserBaseData();
            input.ReadMessage(subBuilder);
            _this.BaseData = subBuilder;
            break;
          }
          case 18: {
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
          // Tags 24 and 32 are fields 3 and 4 as varints; a repeated field keeps its last value.
          case 24: {
            _this.Dollar = input.ReadInt32();
            break;
          }
          case 32: {
            _this.Money = input.ReadInt32();
            break;
          }
          // Tag 40 is field 5 varint; each id is appended, duplicates included, so merging into a
          // filled instance extends the list.
          case 40: {
            _this.AddCardId(input.ReadInt32());
            break;
          }
          case 50: {
            _this.OtherMsg = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Only flagged records are checked; the scalar, string and card id fields never fail it.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
