using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Charge verification reply of the Alipay platform.</summary>
  [Serializable]
  public class SCAliVerifyCharge : PacketDistributed {
    private bool hasResult;
    private int result_;
    public bool HasResult { get { return hasResult; } }
    public int Result { get { return result_; } set { SetResult(value); } }
    public void SetResult(int value) { hasResult = true; result_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasResult) size += CodedOutputStream.ComputeInt32Size(1, Result);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasResult) output.WriteInt32(1, Result);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCAliVerifyCharge _this = (SCAliVerifyCharge) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Result = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
