/*
 * Holds two optional 32-bit integers (fields 1 and 2) and two optional nested messages, a
 * PBUserBaseData in field 3 and a PBUserBagData in field 4, in protocol buffer form. Each setter
 * raises a presence flag and clears the cached size. SerializedSize and WriteTo go through the
 * fields in number order, writing integers as tag plus varint and nested messages as tag, length
 * varint and body; MergeFrom reads the same layout back until the stream ends, and IsInitialized
 * checks each nested message that is present.
 */
namespace game.message {
  /// <summary>Gongfu progress after a step.</summary>
  [global::System.Serializable]
  public class SCGongfuStep : PacketDistributed {
    public const int gfStoryIdFieldNumber = 1;
    private bool hasGfStoryId;
    private int gfStoryId_;
    public bool HasGfStoryId {
      get {
        return hasGfStoryId;
      }
    }
    public int GfStoryId {
      get {
        return gfStoryId_;
      }
      set {
        SetGfStoryId(value);
      }
    }
    public void SetGfStoryId(int value) {
      hasGfStoryId = true;
      gfStoryId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int gfProcessStepFieldNumber = 2;
    private bool hasGfProcessStep;
    private int gfProcessStep_;
    public bool HasGfProcessStep {
      get {
        return hasGfProcessStep;
      }
    }
    public int GfProcessStep {
      get {
        return gfProcessStep_;
      }
      set {
        SetGfProcessStep(value);
      }
    }
    public void SetGfProcessStep(int value) {
      hasGfProcessStep = true;
      gfProcessStep_ = value;
      memoizedSerializedSize = -1;
    }

    public const int baseDataFieldNumber = 3;
    private bool hasBaseData;
    /// <summary>
    /// Starts as an empty PBUserBaseData; it is counted, written or checked only after SetBaseData
    /// raises HasBaseData.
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
    /// Replaces the whole nested object; there is no field-by-field merge with the previous one.
    /// </summary>
    public void SetBaseData(global::game.message.PBUserBaseData value) {
      hasBaseData = true;
      baseData_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagDataFieldNumber = 4;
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

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasGfStoryId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, GfStoryId);
      }
      if (HasGfProcessStep) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GfProcessStep);
      }
      if (HasBaseData) {
        // Example: base data of 120 bytes adds 1 + 1 + 120 = 122, while 130 bytes adds 1 + 2 + 130
        // = 133, since lengths from 128 up need a two-byte varint.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      if (HasBagData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(4) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Fields are written in the order they were counted; each nested length is written right
      // before its body so a reader can frame or skip it.
      int size = SerializedSize();
      if (HasGfStoryId) {
        output.WriteInt32(1, GfStoryId);
      }
      if (HasGfProcessStep) {
        output.WriteInt32(2, GfProcessStep);
      }
      if (HasBaseData) {
        output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(4, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      // Merges into _base and returns it; an argument of any other type throws at this cast.
      SCGongfuStep _this = (SCGongfuStep) _base;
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
            _this.GfStoryId = input.ReadInt32();
            break;
          }
          case 16: {
            _this.GfProcessStep = input.ReadInt32();
            break;
          }
          // Tag 26 is field 3 length-delimited (3 << 3 | 2) and tag 34 is field 4; each builds a
          // fresh object, and a later record for the same field replaces the earlier one.
          case 26: {
            global::game.message.PBUserBaseData subBuilder = new global::game.message.PBUserBaseData();
            input.ReadMessage(subBuilder);
            _this.BaseData = subBuilder;
            break;
          }
          case 34: {
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Both nested checks must pass; a nested message that is absent is not checked and does not
    /// fail the result.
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
