using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>Gongfu ranking.</summary>
  [Serializable]
  public class SCGongfuRank : PacketDistributed {
    private PopsicleList<GongfuRankUserData> userInfo_ = new PopsicleList<GongfuRankUserData>();
    public IList<GongfuRankUserData> userInfoList { get { return Lists.AsReadOnly(userInfo_); } }
    public int userInfoCount { get { return userInfo_.Count; } }
    public GongfuRankUserData GetUserInfo(int index) { return userInfo_[index]; }
    public void AddUserInfo(GongfuRankUserData value) { userInfo_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (GongfuRankUserData element in userInfoList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (GongfuRankUserData element in userInfoList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCGongfuRank _this = (SCGongfuRank) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { GongfuRankUserData sub = new GongfuRankUserData(); input.ReadMessage(sub); _this.AddUserInfo(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (GongfuRankUserData element in userInfoList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
