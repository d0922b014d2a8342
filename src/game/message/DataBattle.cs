using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>One fought battle round: result, troops, turns and drops (IsWin 1 is a win).</summary>
  [Serializable]
  public class DataBattle : PacketDistributed {
    private bool hasIsWin;
    private int isWin_;
    public bool HasIsWin { get { return hasIsWin; } }
    public int IsWin { get { return isWin_; } set { SetIsWin(value); } }
    public void SetIsWin(int value) { hasIsWin = true; isWin_ = value; }
    private bool hasAddExp;
    private int addExp_;
    public bool HasAddExp { get { return hasAddExp; } }
    public int AddExp { get { return addExp_; } set { SetAddExp(value); } }
    public void SetAddExp(int value) { hasAddExp = true; addExp_ = value; }
    private bool hasMissionId;
    private int missionId_;
    public bool HasMissionId { get { return hasMissionId; } }
    public int MissionId { get { return missionId_; } set { SetMissionId(value); } }
    public void SetMissionId(int value) { hasMissionId = true; missionId_ = value; }
    private bool hasRoundCount;
    private int roundCount_;
    public bool HasRoundCount { get { return hasRoundCount; } }
    public int RoundCount { get { return roundCount_; } set { SetRoundCount(value); } }
    public void SetRoundCount(int value) { hasRoundCount = true; roundCount_ = value; }
    private PopsicleList<DataTroopMember> selfMember_ = new PopsicleList<DataTroopMember>();
    public IList<DataTroopMember> selfMemberList { get { return Lists.AsReadOnly(selfMember_); } }
    public int selfMemberCount { get { return selfMember_.Count; } }
    public DataTroopMember GetSelfMember(int index) { return selfMember_[index]; }
    public void AddSelfMember(DataTroopMember value) { selfMember_.Add(value); }
    private PopsicleList<DataTroopMember> otherMember_ = new PopsicleList<DataTroopMember>();
    public IList<DataTroopMember> otherMemberList { get { return Lists.AsReadOnly(otherMember_); } }
    public int otherMemberCount { get { return otherMember_.Count; } }
    public DataTroopMember GetOtherMember(int index) { return otherMember_[index]; }
    public void AddOtherMember(DataTroopMember value) { otherMember_.Add(value); }
    private PopsicleList<DataBattleTurn> turn_ = new PopsicleList<DataBattleTurn>();
    public IList<DataBattleTurn> turnList { get { return Lists.AsReadOnly(turn_); } }
    public int turnCount { get { return turn_.Count; } }
    public DataBattleTurn GetTurn(int index) { return turn_[index]; }
    public void AddTurn(DataBattleTurn value) { turn_.Add(value); }
    private PopsicleList<DropBag> winDrop_ = new PopsicleList<DropBag>();
    public IList<DropBag> winDropList { get { return Lists.AsReadOnly(winDrop_); } }
    public int winDropCount { get { return winDrop_.Count; } }
    public DropBag GetWinDrop(int index) { return winDrop_[index]; }
    public void AddWinDrop(DropBag value) { winDrop_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasIsWin) size += CodedOutputStream.ComputeInt32Size(1, IsWin);
      if (HasAddExp) size += CodedOutputStream.ComputeInt32Size(2, AddExp);
      if (HasMissionId) size += CodedOutputStream.ComputeInt32Size(3, MissionId);
      if (HasRoundCount) size += CodedOutputStream.ComputeInt32Size(4, RoundCount);
      foreach (DataTroopMember element in selfMemberList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      foreach (DataTroopMember element in otherMemberList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(6) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      foreach (DataBattleTurn element in turnList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(7) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      foreach (DropBag element in winDropList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(8) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasIsWin) output.WriteInt32(1, IsWin);
      if (HasAddExp) output.WriteInt32(2, AddExp);
      if (HasMissionId) output.WriteInt32(3, MissionId);
      if (HasRoundCount) output.WriteInt32(4, RoundCount);
      foreach (DataTroopMember element in selfMemberList) {
        output.WriteTag(5, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (DataTroopMember element in otherMemberList) {
        output.WriteTag(6, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (DataBattleTurn element in turnList) {
        output.WriteTag(7, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (DropBag element in winDropList) {
        output.WriteTag(8, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      DataBattle _this = (DataBattle) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.IsWin = input.ReadInt32(); break;
          case 16: _this.AddExp = input.ReadInt32(); break;
          case 24: _this.MissionId = input.ReadInt32(); break;
          case 32: _this.RoundCount = input.ReadInt32(); break;
          case 42: { DataTroopMember sub = new DataTroopMember(); input.ReadMessage(sub); _this.AddSelfMember(sub); break; }
          case 50: { DataTroopMember sub = new DataTroopMember(); input.ReadMessage(sub); _this.AddOtherMember(sub); break; }
          case 58: { DataBattleTurn sub = new DataBattleTurn(); input.ReadMessage(sub); _this.AddTurn(sub); break; }
          case 66: { DropBag sub = new DropBag(); input.ReadMessage(sub); _this.AddWinDrop(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (DataTroopMember element in selfMemberList) if (!element.IsInitialized()) return false;
      foreach (DataTroopMember element in otherMemberList) if (!element.IsInitialized()) return false;
      foreach (DataBattleTurn element in turnList) if (!element.IsInitialized()) return false;
      foreach (DropBag element in winDropList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
