using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>AskBattleData request: the round asked for, the dungeon, and the state of each own slot (0 alive, 1 dead).</summary>
  [Serializable]
  public class CSAskBattleData : PacketDistributed {
    private bool hasRound;
    private int round_;
    public bool HasRound { get { return hasRound; } }
    public int Round { get { return round_; } set { SetRound(value); } }
    public void SetRound(int value) { hasRound = true; round_ = value; }
    private bool hasDungeonId;
    private int dungeonId_;
    public bool HasDungeonId { get { return hasDungeonId; } }
    public int DungeonId { get { return dungeonId_; } set { SetDungeonId(value); } }
    public void SetDungeonId(int value) { hasDungeonId = true; dungeonId_ = value; }
    private Google.ProtocolBuffers.Collections.PopsicleList<int> cardState_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    public System.Collections.Generic.IList<int> cardStateList { get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(cardState_); } }
    public void AddCardState(int value) { cardState_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasRound) size += CodedOutputStream.ComputeInt32Size(1, Round);
      if (HasDungeonId) size += CodedOutputStream.ComputeInt32Size(2, DungeonId);
      foreach (int element in cardState_) size += CodedOutputStream.ComputeInt32Size(3, element);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasRound) output.WriteInt32(1, Round);
      if (HasDungeonId) output.WriteInt32(2, DungeonId);
      foreach (int element in cardState_) output.WriteInt32(3, element);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSAskBattleData _this = (CSAskBattleData) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Round = input.ReadInt32(); break;
          case 16: _this.DungeonId = input.ReadInt32(); break;
          case 24: _this.AddCardState(input.ReadInt32()); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasRound) return false;
      if (!hasDungeonId) return false;
      return true;
    }
  }
}
