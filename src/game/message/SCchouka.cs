/*
 * Carries a repeated list of int32 template ids (field 1) and two optional nested messages, a
 * PBUserBaseData (field 2) and a PBUserBagData (field 3), and encodes them in protocol buffer wire
 * format. Adders and setters change the data and clear the cached size. SerializedSize adds up the
 * same pieces that WriteTo later emits, so the two must be changed together. MergeFrom fills a
 * given instance from a stream, and IsInitialized checks only the nested messages whose flag is
 * set.
 */
namespace game.message {
  /// <summary>Paid lottery reply: the drawn card templates.</summary>
  [global::System.Serializable]
  public class SCchouka : PacketDistributed {
    public const int templateIDFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<int> templateID_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    public global::System.Collections.Generic.IList<int> templateIDList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(templateID_);
      }
    }
    public int templateIDCount {
      get { return templateID_.Count; }
    }
    public int GetTemplateID(int index) {
      return templateID_[index];
    }
    public void AddTemplateID(int value) {
      templateID_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int baseDataFieldNumber = 2;
    private bool hasBaseData;
    /// <summary>
    /// Starts as an empty instance, so BaseData is not null before a set. HasBaseData still stays
    /// false, and nothing is written, until SetBaseData or the property setter runs.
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

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      { int dataSize = 0;
        foreach (int element in templateIDList) {
          dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        // Each id is written with its own one-byte tag (unpacked), so each element costs one extra
        // byte. For example, ids 5 and 300 take 1 + 2 value bytes plus 2 tag bytes, 5 in all; a
        // negative id takes 10 value bytes.
        size += 1 * templateID_.Count;
      }
      if (HasBaseData) {
        // A nested message costs a tag, a varint length and its body, matching the three writes in
        // WriteTo.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      }
      if (HasBagData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (templateID_.Count > 0) {
        foreach (int element in templateIDList) {
          output.WriteInt32(1, element);
        }
      }
      if (HasBaseData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCchouka _this = (SCchouka) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          // The default branch catches only the tags not listed, whatever its place in the switch;
          // unknown fields are skipped and not kept.
          default: {
            input.SkipField();
            break;
          }
          // Tag 8 is field 1 as a varint. Each occurrence appends one id, so merging into a filled
          // message adds to the list rather than replacing it. A packed field 1 (tag 10) is not
          // listed and falls to the default branch.
          case 8: {
            _this.AddTemplateID(input.ReadInt32());
            break;
          }
          // A later occurrence of field 2 or 3 replaces the message that was set before it.
          case 18: {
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
