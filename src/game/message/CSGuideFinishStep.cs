using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>guideFinishStep request: the finished guide step.</summary>
  [Serializable]
  public class CSGuideFinishStep : PacketDistributed {
    private bool hasStep;
    private int step_;
    public bool HasStep { get { return hasStep; } }
    public int Step { get { return step_; } set { SetStep(value); } }
    public void SetStep(int value) { hasStep = true; step_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasStep) size += CodedOutputStream.ComputeInt32Size(1, Step);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasStep) output.WriteInt32(1, Step);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSGuideFinishStep _this = (CSGuideFinishStep) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Step = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasStep) return false;
      return true;
    }
  }
}
