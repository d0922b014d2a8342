using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>One gongfu battle.</summary>
  [Serializable]
  public class SCGongfuBattle : PacketDistributed {
    private bool hasBattle;
    private DataBattle battle_ = new DataBattle();
    public bool HasBattle { get { return hasBattle; } }
    public DataBattle Battle { get { return battle_; } set { SetBattle(value); } }
    public void SetBattle(DataBattle value) { hasBattle = true; battle_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasBattle) {
        int msgSize = Battle.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBattle) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) Battle.SerializedSize());
        Battle.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCGongfuBattle _this = (SCGongfuBattle) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { DataBattle sub = new DataBattle(); input.ReadMessage(sub); _this.Battle = sub; break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (HasBattle && !Battle.IsInitialized()) return false;
      return true;
    }
  }
}
