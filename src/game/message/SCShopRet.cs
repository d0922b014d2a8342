/*
 * Carries a shop purchase result code and an optional base record, converted to and from the
 * protobuf wire format. Each setter flags its field and clears the cached size. SerializedSize and
 * WriteTo handle the result as a field 1 varint and the record as a length-delimited field 2.
 * MergeFrom reads both until end of input.
 */
namespace game.message {
  /// <summary>Shop purchase reply.</summary>
  [global::System.Serializable]
  public class SCShopRet : PacketDistributed {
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
    public void SetResult(int value) {
      hasResult = true;
      result_ = value;
      memoizedSerializedSize = -1;
    }

    public const int baseDataFieldNumber = 2;
    private bool hasBaseData;
    /// <summary>
    /// Empty until set, so BaseData is never null; HasBaseData says whether it was sent.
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
    public void SetBaseData(global::game.message.PBUserBaseData value) {
      hasBaseData = true;
      baseData_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasResult) {
        // Result 0 costs 2 bytes, the tag plus one varint byte; a negative code costs 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Result);
      }
      if (HasBaseData) {
        // A 40-byte record costs 1 + 1 + 40 = 42 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Fills the size cache before the fields are written.
      int size = SerializedSize();
      if (HasResult) {
        output.WriteInt32(1, Result);
      }
      if (HasBaseData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCShopRet _this = (SCShopRet) _base;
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
          // Tag 8 is field 1 varint and tag 18 is field 2 length-delimited; a second record read
          // replaces the first.
          case 8: {
            _this.Result = input.ReadInt32();
            break;
          }
          case 18: {
            global::game.message.PBUserBaseData subBuilder = new global::game.message.PBUserBaseData();
            input.ReadMessage(subBuilder);
            _this.BaseData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Fails only when a present base record reports itself incomplete.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
