/*
 * Carries a repeated list of int32 indices (field 1) and an optional PBUserBaseData (field 2) and
 * encodes them in protocol buffer wire format. Adders and setters change the data and clear the
 * cached size, which SerializedSize refills from the same pieces that WriteTo emits. MergeFrom
 * appends indices and replaces the base data it reads from a stream, until the stream ends.
 */
namespace game.message {
  /// <summary>Scratch card reply: pIndex 0 is the prize index.</summary>
  [global::System.Serializable]
  public class SCguaguale : PacketDistributed {
    public const int pIndexFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<int> pIndex_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    public global::System.Collections.Generic.IList<int> pIndexList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(pIndex_);
      }
    }
    public int pIndexCount {
      get { return pIndex_.Count; }
    }
    public int GetPIndex(int index) {
      return pIndex_[index];
    }
    public void AddPIndex(int value) {
      pIndex_.Add(value);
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
      { int dataSize = 0;
        foreach (int element in pIndexList) {
          dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        // Each index is written with its own tag, so each adds one tag byte; a single index 3
        // takes 1 + 1 = 2 bytes.
        size += 1 * pIndex_.Count;
      }
      if (HasBaseData) {
        // A nested message costs a tag byte, a varint length and its body; a 40-byte base data
        // adds 1 + 1 + 40 = 42.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (pIndex_.Count > 0) {
        foreach (int element in pIndexList) {
          output.WriteInt32(1, element);
        }
      }
      if (HasBaseData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCguaguale _this = (SCguaguale) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          // The default branch catches only the tags not listed below, whatever its place in the
          // switch; unknown fields are skipped and not kept.
          default: {
            input.SkipField();
            break;
          }
          // Tag 8 is field 1 as a varint, (1 << 3) | 0; tag 18 below is field 2 length-delimited,
          // (2 << 3) | 2.
          case 8: {
            _this.AddPIndex(input.ReadInt32());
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

    public override bool IsInitialized() {
      // Only a base data that was set is checked; an unset one counts as initialized.
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
