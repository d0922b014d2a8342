/*
 * Holds an optional int32 result, a base data record and a dungeon record as protocol buffers
 * fields 1 to 3. Setting any field through its property or setter flags it present and empties the
 * size cache. SerializedSize rebuilds the total from the present fields, and WriteTo writes them
 * after calling it. MergeFrom turns tags 8, 18 and 26 back into these fields and skips the rest,
 * and IsInitialized checks the two nested records when present.
 */
namespace game.message {
  /// <summary>Battle clearing reply; Result 0 is success.</summary>
  [global::System.Serializable]
  public class SCClearBattleData : PacketDistributed {
    public const int resultFieldNumber = 1;
    /// <summary>
    /// A missing Result reads 0, the success value, so check HasResult first.
    /// </summary>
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

    public const int copyDataFieldNumber = 3;
    private bool hasCopyData;
    private global::game.message.PBUserCopyData copyData_ = new global::game.message.PBUserCopyData();
    public bool HasCopyData {
      get {
        return hasCopyData;
      }
    }
    public global::game.message.PBUserCopyData CopyData {
      get { return copyData_; }
      set {
        SetCopyData(value);
      }
    }
    public void SetCopyData(global::game.message.PBUserCopyData value) {
      hasCopyData = true;
      copyData_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasResult) {
        // For Result 0 this is 2 bytes, one tag byte and one zero varint byte, since the field is
        // flagged present.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Result);
      }
      if (HasBaseData) {
        // For example, a 40-byte BaseData adds 1 + 1 + 40 = 42 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      if (HasCopyData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) CopyData.SerializedSize()) + CopyData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Fills the size cache before writing. The nested length prefixes below come from each
      // record's own SerializedSize.
      int size = SerializedSize();
      if (HasResult) {
        output.WriteInt32(1, Result);
      }
      if (HasBaseData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasCopyData) {
        output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) CopyData.SerializedSize());
        CopyData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCClearBattleData _this = (SCClearBattleData) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          // Unknown tags, and known field numbers arriving with another wire type, are skipped and
          // leave the message unchanged.
          default: {
            input.SkipField();
            break;
          }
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
          // A CopyData field replaces the previous record with a newly parsed one, so the last
          // occurrence in the stream wins.
          case 26: {
            global::game.message.PBUserCopyData subBuilder = new global::game.message.PBUserCopyData();
            input.ReadMessage(subBuilder);
            _this.CopyData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Result is not checked, so a message without it still counts as initialized.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      if (HasCopyData) {
        if (!CopyData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
