using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>One battle turn: its steps in order.</summary>
  [Serializable]
  public class DataBattleTurn : PacketDistributed {
    private PopsicleList<DataBattleStep> step_ = new PopsicleList<DataBattleStep>();
    public IList<DataBattleStep> stepList { get { return Lists.AsReadOnly(step_); } }
    public int stepCount { get { return step_.Count; } }
    public DataBattleStep GetStep(int index) { return step_[index]; }
    public void AddStep(DataBattleStep value) { step_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (DataBattleStep element in stepList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (DataBattleStep element in stepList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      DataBattleTurn _this = (DataBattleTurn) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { DataBattleStep sub = new DataBattleStep(); input.ReadMessage(sub); _this.AddStep(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (DataBattleStep element in stepList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
