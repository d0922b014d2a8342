using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Guide step reply.</summary>
  [Serializable]
  public class SCGuide : PacketDistributed {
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
      if (HasBaseData) {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      if (HasBagData) {
        int msgSize = BagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBaseData) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCGuide _this = (SCGuide) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { PBUserBaseData sub = new PBUserBaseData(); input.ReadMessage(sub); _this.BaseData = sub; break; }
          case 18: { PBUserBagData sub = new PBUserBagData(); input.ReadMessage(sub); _this.BagData = sub; break; }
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
