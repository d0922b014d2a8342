using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>The PVP opponents and the player's PVP rank, times and score.</summary>
  [Serializable]
  public class SCAskPVPList : PacketDistributed {
    private bool hasNHeroRank;
    private int nHeroRank_;
    public bool HasNHeroRank { get { return hasNHeroRank; } }
    public int NHeroRank { get { return nHeroRank_; } set { SetNHeroRank(value); } }
    public void SetNHeroRank(int value) { hasNHeroRank = true; nHeroRank_ = value; }
    private bool hasNHeroPVPTimes;
    private int nHeroPVPTimes_;
    public bool HasNHeroPVPTimes { get { return hasNHeroPVPTimes; } }
    public int NHeroPVPTimes { get { return nHeroPVPTimes_; } set { SetNHeroPVPTimes(value); } }
    public void SetNHeroPVPTimes(int value) { hasNHeroPVPTimes = true; nHeroPVPTimes_ = value; }
    private bool hasNHeroScore;
    private int nHeroScore_;
    public bool HasNHeroScore { get { return hasNHeroScore; } }
    public int NHeroScore { get { return nHeroScore_; } set { SetNHeroScore(value); } }
    public void SetNHeroScore(int value) { hasNHeroScore = true; nHeroScore_ = value; }
    private PopsicleList<PVPUserBaseData> userInfo_ = new PopsicleList<PVPUserBaseData>();
    public IList<PVPUserBaseData> userInfoList { get { return Lists.AsReadOnly(userInfo_); } }
    public int userInfoCount { get { return userInfo_.Count; } }
    public PVPUserBaseData GetUserInfo(int index) { return userInfo_[index]; }
    public void AddUserInfo(PVPUserBaseData value) { userInfo_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasNHeroRank) size += CodedOutputStream.ComputeInt32Size(1, NHeroRank);
      if (HasNHeroPVPTimes) size += CodedOutputStream.ComputeInt32Size(2, NHeroPVPTimes);
      if (HasNHeroScore) size += CodedOutputStream.ComputeInt32Size(3, NHeroScore);
      foreach (PVPUserBaseData element in userInfoList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasNHeroRank) output.WriteInt32(1, NHeroRank);
      if (HasNHeroPVPTimes) output.WriteInt32(2, NHeroPVPTimes);
      if (HasNHeroScore) output.WriteInt32(3, NHeroScore);
      foreach (PVPUserBaseData element in userInfoList) {
        output.WriteTag(4, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCAskPVPList _this = (SCAskPVPList) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.NHeroRank = input.ReadInt32(); break;
          case 16: _this.NHeroPVPTimes = input.ReadInt32(); break;
          case 24: _this.NHeroScore = input.ReadInt32(); break;
          case 34: { PVPUserBaseData sub = new PVPUserBaseData(); input.ReadMessage(sub); _this.AddUserInfo(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (PVPUserBaseData element in userInfoList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
