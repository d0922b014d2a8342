using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>Paid lottery reply: the drawn card templates.</summary>
  [Serializable]
  public class SCchouka : PacketDistributed {
    private PopsicleList<int> templateID_ = new PopsicleList<int>();
    public IList<int> templateIDList { get { return Lists.AsReadOnly(templateID_); } }
    public int templateIDCount { get { return templateID_.Count; } }
    public int GetTemplateID(int index) { return templateID_[index]; }
    public void AddTemplateID(int value) { templateID_.Add(value); }
    private bool hasBaseData;
    private PBUserBaseData baseData_ = new PBUserBaseData();
    public bool HasBaseData { get { return hasBaseData; } }
    public PBUserBaseData BaseData { get { return baseData_; } set { SetBaseData(value); } }
    public void SetBaseData(PBUserBaseData value) { hasBaseData = true; baseData_ = value; }
    private bool hasBagData;
    private PBUserBagData bagData_ = new PBUserBagData();
    public bool HasBagData { get { return hasBagData; } }
    public PBUserBagData BagData { get { return bagData_; } set { SetBagData(value); } }
    public void SetBagData(PBUserBagData value) { hasBagData = true; bagData_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (int element in templateIDList) size += CodedOutputStream.ComputeInt32Size(1, element);
      if (HasBaseData) {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      if (HasBagData) {
        int msgSize = BagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (int element in templateIDList) output.WriteInt32(1, element);
      if (HasBaseData) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(3, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCchouka _this = (SCchouka) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.AddTemplateID(input.ReadInt32()); break;
          case 18: { PBUserBaseData sub = new PBUserBaseData(); input.ReadMessage(sub); _this.BaseData = sub; break; }
          case 26: { PBUserBagData sub = new PBUserBagData(); input.ReadMessage(sub); _this.BagData = sub; break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (HasBaseData && !BaseData.IsInitialized()) return false;
      if (HasBagData && !BagData.IsInitialized()) return false;
      return true;
    }
  }
}
