/*
 * Carries a guide-step reply as two optional nested records, base data and bag data, and converts
 * it to and from the protobuf wire format. Each setter flags its record as present and clears the
 * cached size. SerializedSize sums only the flagged records and caches the total, and WriteTo
 * emits them in field order, each with a length prefix. MergeFrom reads tags until end of input
 * and replaces a record each time it meets one.
 */
namespace game.message {
  /// <summary>Guide step reply.</summary>
  [global::System.Serializable]
  public class SCGuide : PacketDistributed {
    public const int baseDataFieldNumber = 1;
    private bool hasBaseData;
    /// <summary>
    /// Starts as an empty record so BaseData is never null before a set; HasBaseData, not this
    /// object, decides whether the field is sent.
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

    /// <summary>
    /// -1 means not yet computed. Only this class's setters reset it, so a nested record should be
    /// complete before the size is read.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBaseData) {
        // Tag byte, varint length, then the payload: a 130-byte record costs 1 + 2 + 130 = 133
        // bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      if (HasBagData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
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
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCGuide _this = (SCGuide) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          // ReadTag returns 0 at end of input, which ends the loop and hands back the same
          // instance that was passed in, now filled in.
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          // Tag 10 is field 1 with wire type 2 (1 << 3 | 2). A repeated occurrence builds a fresh
          // record and replaces the earlier one rather than merging into it.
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
        }
      }
    }

    /// <summary>
    /// Checks only records that are present, so an absent record never makes the message
    /// incomplete.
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
