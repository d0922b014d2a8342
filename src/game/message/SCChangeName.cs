/*
 * Carries an optional int32 result code as varint field 1 and an optional base data record as
 * length-delimited field 2. SerializedSize caches the sum of the present fields until a setter
 * clears it, and WriteTo writes the present fields in field order. MergeFrom fills them back from
 * tags 8 and 18.
 */
namespace game.message {
  /// <summary>Name change reply: Type 1 done, 2 not enough currency, 3 blocked word.</summary>
  [global::System.Serializable]
  public class SCChangeName : PacketDistributed {
    public const int typeFieldNumber = 1;
    private bool hasType;
    private int type_;
    public bool HasType {
      get {
        return hasType;
      }
    }
    public int Type {
      get {
        return type_;
      }
      set {
        SetType(value);
      }
    }
    /// <summary>
    /// Flags Type present, so even 0 is sent. Receivers should test HasType before reading, because
    /// an unsent Type also reads 0.
    /// </summary>
    public void SetType(int value) {
      hasType = true;
      type_ = value;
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

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasType) {
        // For example, Type 2 costs one tag byte plus one value byte, 2 bytes in all.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Type);
      }
      if (HasBaseData) {
        // A tag byte, a length varint, then the record body: the same three parts WriteTo writes
        // below.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasType) {
        output.WriteInt32(1, Type);
      }
      if (HasBaseData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCChangeName _this = (SCChangeName) _base;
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
          // Tag 8 is field 1 as a varint; tag 18 below is field 2 as length-delimited (2 << 3 |
          // 2).
          case 8: {
            _this.Type = input.ReadInt32();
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
    /// Only BaseData can be incomplete, and it is checked only when present.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
