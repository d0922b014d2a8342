using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Battle clearing reply; Result 0 is success.</summary>
  [Serializable]
  public class SCClearBattleData : PacketDistributed {
    private bool hasResult;
    private int result_;
    public bool HasResult { get { return hasResult; } }
    public int Result { get { return result_; } set { SetResult(value); } }
    public void SetResult(int value) { hasResult = true; result_ = value; }
    private bool hasBaseData;
    private PBUserBaseData baseData_ = new PBUserBaseData();
    public bool HasBaseData { get { return hasBaseData; } }
    public PBUserBaseData BaseData { get { return baseData_; } set { SetBaseData(value); } }
    public void SetBaseData(PBUserBaseData value) { hasBaseData = true; baseData_ = value; }
    private bool hasCopyData;
    private PBUserCopyData copyData_ = new PBUserCopyData();
    public bool HasCopyData { get { return hasCopyData; } }
    public PBUserCopyData CopyData { get { return copyData_; } set { SetCopyData(value); } }
    public void SetCopyData(PBUserCopyData value) { hasCopyData = true; copyData_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasResult) size += CodedOutputStream.ComputeInt32Size(1, Result);
      if (HasBaseData) {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      if (HasCopyData) {
        int msgSize = CopyData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasResult) output.WriteInt32(1, Result);
      if (HasBaseData) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasCopyData) {
        output.WriteTag(3, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) CopyData.SerializedSize());
        CopyData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCClearBattleData _this = (SCClearBattleData) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Result = input.ReadInt32(); break;
          case 18: { PBUserBaseData sub = new PBUserBaseData(); input.ReadMessage(sub); _this.BaseData = sub; break; }
          case 26: { PBUserCopyData sub = new PBUserCopyData(); input.ReadMessage(sub); _this.CopyData = sub; break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (HasBaseData && !BaseData.IsInitialized()) return false;
      if (HasCopyData && !CopyData.IsInitialized()) return false;
      return true;
    }
  }
}
