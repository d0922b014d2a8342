using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>One domination battle with the stars and count after it.</summary>
  [Serializable]
  public class SCDominnationBattle : PacketDistributed {
    private bool hasGodStar;
    private int godStar_;
    public bool HasGodStar { get { return hasGodStar; } }
    public int GodStar { get { return godStar_; } set { SetGodStar(value); } }
    public void SetGodStar(int value) { hasGodStar = true; godStar_ = value; }
    private bool hasBattleCount;
    private int battleCount_;
    public bool HasBattleCount { get { return hasBattleCount; } }
    public int BattleCount { get { return battleCount_; } set { SetBattleCount(value); } }
    public void SetBattleCount(int value) { hasBattleCount = true; battleCount_ = value; }
    private bool hasRemainStar;
    private int remainStar_;
    public bool HasRemainStar { get { return hasRemainStar; } }
    public int RemainStar { get { return remainStar_; } set { SetRemainStar(value); } }
    public void SetRemainStar(int value) { hasRemainStar = true; remainStar_ = value; }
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
      if (HasGodStar) size += CodedOutputStream.ComputeInt32Size(1, GodStar);
      if (HasBattleCount) size += CodedOutputStream.ComputeInt32Size(2, BattleCount);
      if (HasRemainStar) size += CodedOutputStream.ComputeInt32Size(3, RemainStar);
      if (HasBattle) {
        int msgSize = Battle.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasGodStar) output.WriteInt32(1, GodStar);
      if (HasBattleCount) output.WriteInt32(2, BattleCount);
      if (HasRemainStar) output.WriteInt32(3, RemainStar);
      if (HasBattle) {
        output.WriteTag(4, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) Battle.SerializedSize());
        Battle.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCDominnationBattle _this = (SCDominnationBattle) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.GodStar = input.ReadInt32(); break;
          case 16: _this.BattleCount = input.ReadInt32(); break;
          case 24: _this.RemainStar = input.ReadInt32(); break;
          case 34: { DataBattle sub = new DataBattle(); input.ReadMessage(sub); _this.Battle = sub; break; }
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
