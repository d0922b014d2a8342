using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>One battle step: the attacking actions and the actions of the cards hit.</summary>
  [Serializable]
  public class DataBattleStep : PacketDistributed {
    private PopsicleList<DataSingleAction> attack_ = new PopsicleList<DataSingleAction>();
    public IList<DataSingleAction> attackList { get { return Lists.AsReadOnly(attack_); } }
    public int attackCount { get { return attack_.Count; } }
    public DataSingleAction GetAttack(int index) { return attack_[index]; }
    public void AddAttack(DataSingleAction value) { attack_.Add(value); }
    private PopsicleList<DataSingleAction> behit_ = new PopsicleList<DataSingleAction>();
    public IList<DataSingleAction> behitList { get { return Lists.AsReadOnly(behit_); } }
    public int behitCount { get { return behit_.Count; } }
    public DataSingleAction GetBehit(int index) { return behit_[index]; }
    public void AddBehit(DataSingleAction value) { behit_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (DataSingleAction element in attackList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      foreach (DataSingleAction element in behitList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (DataSingleAction element in attackList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (DataSingleAction element in behitList) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      DataBattleStep _this = (DataBattleStep) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { DataSingleAction sub = new DataSingleAction(); input.ReadMessage(sub); _this.AddAttack(sub); break; }
          case 18: { DataSingleAction sub = new DataSingleAction(); input.ReadMessage(sub); _this.AddBehit(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (DataSingleAction element in attackList) if (!element.IsInitialized()) return false;
      foreach (DataSingleAction element in behitList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
