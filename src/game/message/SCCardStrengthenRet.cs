/*
 * Carries the reply to a card strengthen request, with the same layout as the combine reply: a
 * result code, base data in field 2 and bag data in field 3. Setters mark presence and clear the
 * cached size. SerializedSize and WriteTo always include both nested messages, and MergeFrom
 * assigns a freshly decoded nested instance for tags 18 and 26. IsInitialized requires the result
 * code and validates nested data only when it was set.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCCardStrengthenRet : PacketDistributed {
    public const int streng_resultFieldNumber = 1;
    private bool hasStreng_result;
    private int streng_result_;
    public bool HasStreng_result {
      get {
        return hasStreng_result;
      }
    }
    public int Streng_result {
      get {
        return streng_result_;
      }
      set {
        SetStreng_result(value);
      }
    }
    public void SetStreng_result(int value) {
      hasStreng_result = true;
      streng_result_ = value;
      memoizedSerializedSize = -1;
    }

    public const int baseDataFieldNumber = 2;
    private bool hasBaseData;
    /// <summary>
    /// Never null: it starts as an empty instance, so counting and writing always have something to
    /// call. hasBaseData reports whether it was assigned.
    /// </summary>
    private global::game.message.PBUserBaseData baseData_ = new global::game.message.PBUserBaseData();
    public bool HasBaseData {
      get {
        return hasBaseData;
      }
    }
    /// <summary>
    /// In-place changes to the returned instance do not reset this object's cached size; only a
    /// setter here does.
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

    public const int bagDataFieldNumber = 3;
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

    /// <summary>
    /// Cached on first call and cleared by the setters.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Example: Streng_result 2 with both nested bodies at 0 bytes counts 2 for field 1, plus 1 tag
    /// and 1 length for each nested part, 6 in total.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasStreng_result) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Streng_result);
      }
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasStreng_result) {
        output.WriteInt32(1, Streng_result);
      }
      // Base data comes before bag data to keep field order. Its prefix is the byte count that the
      // nested WriteTo must produce.
      output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
      output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
    }

    /// <summary>
    /// Unknown tags fall to default, which skips their value. A repeated nested field replaces
    /// the earlier one.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCCardStrengthenRet _this = (SCCardStrengthenRet) _base;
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
            _this.Streng_result = input.ReadInt32();
            break;
          }
          case 18: {
            // A fresh instance is decoded and then assigned, so earlier base data is dropped, not
            // merged.
            global::game.message.PBUserBaseData subBuilder = new global::game.message.PBUserBaseData();
            input.ReadMessage(subBuilder);
            _this.BaseData = subBuilder;
            break;
          }
          case 26: {
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// The result code is required; nested data is checked only when its flag is set.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasStreng_result) return false;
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
