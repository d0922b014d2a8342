using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Gongfu progress after a step.</summary>
  [Serializable]
  public class SCGongfuStep : PacketDistributed {
    private bool hasGfStoryId;
    private int gfStoryId_;
    public bool HasGfStoryId { get { return hasGfStoryId; } }
    public int GfStoryId { get { return gfStoryId_; } set { SetGfStoryId(value); } }
    public void SetGfStoryId(int value) { hasGfStoryId = true; gfStoryId_ = value; }
    private bool hasGfProcessStep;
    private int gfProcessStep_;
    public bool HasGfProcessStep { get { return hasGfProcessStep; } }
    public int GfProcessStep { get { return gfProcessStep_; } set { SetGfProcessStep(value); } }
    public void SetGfProcessStep(int value) { hasGfProcessStep = true; gfProcessStep_ = value; }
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
      if (HasGfStoryId) size += CodedOutputStream.ComputeInt32Size(1, GfStoryId);
      if (HasGfProcessStep) size += CodedOutputStream.ComputeInt32Size(2, GfProcessStep);
      if (HasBaseData) {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      if (HasBagData) {
        int msgSize = BagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasGfStoryId) output.WriteInt32(1, GfStoryId);
      if (HasGfProcessStep) output.WriteInt32(2, GfProcessStep);
      if (HasBaseData) {
        output.WriteTag(3, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(4, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCGongfuStep _this = (SCGongfuStep) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.GfStoryId = input.ReadInt32(); break;
          case 16: _this.GfProcessStep = input.ReadInt32(); break;
          case 26: { PBUserBaseData sub = new PBUserBaseData(); input.ReadMessage(sub); _this.BaseData = sub; break; }
          case 34: { PBUserBagData sub = new PBUserBagData(); input.ReadMessage(sub); _this.BagData = sub; break; }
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
