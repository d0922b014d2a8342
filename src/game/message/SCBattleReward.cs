/*
 * Holds a battle reward reply as protocol-buffer fields and converts it to and from the wire
 * format. Each setter marks its field present and clears the cached size, and AddCardIds clears it
 * as well. SerializedSize adds up per-field byte counts in the same order that WriteTo emits the
 * fields. MergeFrom decodes tags back through the same setters, so a decoded object reports the
 * same presence as one built by hand. IsInitialized requires money and yuanbao, and checks nested
 * base and bag data only when they were set.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCBattleReward : PacketDistributed {
    /// <summary>
    /// Field number 1 with the varint wire type appears on the wire as tag 8, the case MergeFrom
    /// matches; the other field numbers map to tags the same way.
    /// </summary>
    public const int moneyFieldNumber = 1;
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
    /// <summary>
    /// Marks the field present even for 0, so a zero is still written. It also drops the cached
    /// size so the next SerializedSize call recomputes it.
    /// </summary>
    public void SetMoney(int value) {
      hasMoney = true;
      money_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardIdsFieldNumber = 2;
    /// <summary>
    /// Repeated field 2, starting empty. Ids are kept in arrival order, and duplicates are kept.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<int> cardIds_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    /// <summary>
    /// Read-only list over the ids. Appending goes through AddCardIds so that the cached size is
    /// reset.
    /// </summary>
    public global::System.Collections.Generic.IList<int> cardIdsList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(cardIds_);
      }
    }
    public int cardIdsCount {
      get { return cardIds_.Count; }
    }
    public int GetCardIds(int index) {
      return cardIds_[index];
    }
    public void AddCardIds(int value) {
      cardIds_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int yuanbaoFieldNumber = 3;
    private bool hasYuanbao;
    private int yuanbao_;
    public bool HasYuanbao {
      get {
        return hasYuanbao;
      }
    }
    public int Yuanbao {
      get {
        return yuanbao_;
      }
      set {
        SetYuanbao(value);
      }
    }
    public void SetYuanbao(int value) {
      hasYuanbao = true;
      yuanbao_ = value;
      memoizedSerializedSize = -1;
    }

    public const int baseDataFieldNumber = 4;
    private bool hasBaseData;
    /// <summary>
    /// Starts as a fresh empty instance rather than null, so SerializedSize and WriteTo can always
    /// call into it. hasBaseData stays false until SetBaseData runs.
    /// </summary>
    private global::game.message.PBUserBaseData baseData_ = new global::game.message.PBUserBaseData();
    public bool HasBaseData {
      get {
        return hasBaseData;
      }
    }
    /// <summary>
    /// The getter returns the stored instance. Changing that instance in place does not reset this
    /// object's cached size; only SetBaseData does.
    /// </summary>
    public global::game.message.PBUserBaseData BaseData {
      get { return baseData_; }
      set {
        SetBaseData(value);
      }
    }
    public void SetBaseData(global::game.message.PBUserBaseData value) {
      hasBaseData = true;
      baseData_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagDataFieldNumber = 5;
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

    public const int godStarFieldNumber = 6;
    private bool hasGodStar;
    private int godStar_;
    public bool HasGodStar {
      get {
        return hasGodStar;
      }
    }
    public int GodStar {
      get {
        return godStar_;
      }
      set {
        SetGodStar(value);
      }
    }
    public void SetGodStar(int value) {
      hasGodStar = true;
      godStar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int lastStarFieldNumber = 7;
    private bool hasLastStar;
    private int lastStar_;
    public bool HasLastStar {
      get {
        return hasLastStar;
      }
    }
    public int LastStar {
      get {
        return lastStar_;
      }
      set {
        SetLastStar(value);
      }
    }
    public void SetLastStar(int value) {
      hasLastStar = true;
      lastStar_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached size; -1 means not yet computed. Setters reset it, so a change made after the
    /// first SerializedSize call is counted.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Returns the cached total when there is one. Otherwise each optional scalar counts only if
    /// its flag is set, while base and bag data always count as tag plus length varint plus body.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasMoney) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Money);
      }
      { int dataSize = 0;
        foreach (int element in cardIdsList) {
          dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        // Every id carries its own one-byte tag, since field 2 fits in a single tag byte. Example:
        // ids 5 and 300 give 1 + 2 data bytes plus 2 tag bytes, 5 in total.
        size += 1 * cardIds_.Count;
      }
      if (HasYuanbao) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Yuanbao);
      }
      // Counted whether or not HasBaseData is set, matching WriteTo. A 3-byte body adds 1 tag + 1
      // length + 3 = 5.
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(4) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(5) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      if (HasGodStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, GodStar);
      }
      if (HasLastStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, LastStar);
      }
      memoizedSerializedSize = size;
      return size;
    }
    /// <summary>
    /// Emits fields in ascending number order. Each nested length prefix must equal the bytes that
    /// the nested WriteTo produces, or a reader would mis-frame everything after it.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasMoney) {
        output.WriteInt32(1, Money);
      }
      if (cardIds_.Count > 0) {
        foreach (int element in cardIdsList) {
          output.WriteInt32(2, element);
        }
      }
      if (HasYuanbao) {
        output.WriteInt32(3, Yuanbao);
      }
      // Always written, even when HasBaseData is false, so the default instance goes out as a
      // length-delimited field.
      output.WriteTag(4, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
      output.WriteTag(5, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
      if (HasGodStar) {
        output.WriteInt32(6, GodStar);
      }
      if (HasLastStar) {
        output.WriteInt32(7, LastStar);
      }
    }

    /// <summary>
    /// Reads tags until 0, meaning end of input, and returns the passed-in object, not a new one.
    /// Unknown tags hit default, which skips their value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCBattleReward _this = (SCBattleReward) _base;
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
            _this.Money = input.ReadInt32();
            break;
          }
          case 16: {
            // Each tag 16 appends one id, so merging into an object that already holds ids adds to
            // them. A packed list under tag 18 has no case and is skipped by default.
            _this.AddCardIds(input.ReadInt32());
            break;
          }
          case 24: {
            _this.Yuanbao = input.ReadInt32();
            break;
          }
          case 34: {
            // A fresh instance is filled and then assigned, so a later tag 34 replaces the earlier
            // base data instead of merging into it.
            global::game.message.PBUserBaseData subBuilder = new global::game.message.PBUserBaseData();
            input.ReadMessage(subBuilder);
            _this.BaseData = subBuilder;
            break;
          }
          case 42: {
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
          case 48: {
            _this.GodStar = input.ReadInt32();
            break;
          }
          case 56: {
            _this.LastStar = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Only money and yuanbao are required; ids, god star and last star may be absent. Nested data
    /// is checked only when its flag is set, so the default instances are not inspected.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasMoney) return false;
      if (!hasYuanbao) return false;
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
