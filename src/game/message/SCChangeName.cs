using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Name change reply: Type 1 done, 2 not enough currency, 3 blocked word.</summary>
  [Serializable]
  public class SCChangeName : PacketDistributed {
    private bool hasType;
    private int type_;
    public bool HasType { get { return hasType; } }
    public int Type { get { return type_; } set { SetType(value); } }
    public void SetType(int value) { hasType = true; type_ = value; }
    private bool hasBaseData;
    private PBUserBaseData baseData_ = new PBUserBaseData();
    public bool HasBaseData { get { return hasBaseData; } }
    public PBUserBaseData BaseData { get { return baseData_; } set { SetBaseData(value); } }
    public void SetBaseData(PBUserBaseData value) { hasBaseData = true; baseData_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasType) size += CodedOutputStream.ComputeInt32Size(1, Type);
      if (HasBaseData) {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasType) output.WriteInt32(1, Type);
      if (HasBaseData) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCChangeName _this = (SCChangeName) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Type = input.ReadInt32(); break;
          case 18: { PBUserBaseData sub = new PBUserBaseData(); input.ReadMessage(sub); _this.BaseData = sub; break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (HasBaseData && !BaseData.IsInitialized()) return false;
      return true;
    }
  }
}
