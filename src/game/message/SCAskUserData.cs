/*
 * Carries three optional nested records (base, bag and dungeon data) as length-delimited protocol
 * buffers fields 1 to 3. Each setter flags its field present and clears the cached size.
 * SerializedSize sums the present fields and caches the total, and WriteTo computes it before
 * emitting those fields in field order. MergeFrom reads tags until the input ends and replaces
 * each nested record with a freshly parsed one. IsInitialized checks only the records flagged
 * present.
 */
namespace game.message {
  /// <summary>The player's base, bag and dungeon data.</summary>
  [global::System.Serializable]
  public class SCAskUserData : PacketDistributed {
    public const int baseDataFieldNumber = 1;
    private bool hasBaseData;
    /// <summary>
    /// Starts as an empty instance, so BaseData is not null before a set. It is still not written
    /// until a setter sets hasBaseData.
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

    /// <summary>
    /// A value of -1 means no size is cached. Only this class's setters reset it, so changes made
    /// inside a nested record after it was set are not reflected in a total already cached here.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBaseData) {
        // Each nested field costs a tag, a length prefix and a body. For example, a 200-byte
        // BaseData adds 1 + 2 + 200 = 203 bytes, because lengths over 127 need two varint bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      if (HasBagData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      }
      if (HasCopyData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) CopyData.SerializedSize()) + CopyData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Computing the size first fills this message's cache before any bytes are written.
      int size = SerializedSize();
      if (HasBaseData) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        // The length prefix must equal the bytes BaseData.WriteTo then emits, or a reader loses
        // its place in the stream.
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
      if (HasCopyData) {
        output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) CopyData.SerializedSize());
        CopyData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCAskUserData _this = (SCAskUserData) _base;
      while (true) {
        uint tag = input.ReadTag();
        // ReadTag yields 0 at the end of input, which ends the loop. Tags for fields this class
        // does not know are skipped rather than rejected.
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          // Tags 10, 18 and 26 are fields 1, 2 and 3 with length-delimited wire type (n << 3 | 2).
          // A field that appears again replaces the earlier record rather than merging into it.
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
          case 26: {
            global::game.message.PBUserCopyData subBuilder = new global::game.message.PBUserCopyData();
            input.ReadMessage(subBuilder);
            _this.CopyData = subBuilder;
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      if (HasCopyData) {
        if (!CopyData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
