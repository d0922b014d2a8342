using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>Domination ranking.</summary>
  [Serializable]
  public class SCDomRank : PacketDistributed {
    private PopsicleList<DomRankUserData> userInfo_ = new PopsicleList<DomRankUserData>();
    public IList<DomRankUserData> userInfoList { get { return Lists.AsReadOnly(userInfo_); } }
    public int userInfoCount { get { return userInfo_.Count; } }
    public DomRankUserData GetUserInfo(int index) { return userInfo_[index]; }
    public void AddUserInfo(DomRankUserData value) { userInfo_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (DomRankUserData element in userInfoList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (DomRankUserData element in userInfoList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCDomRank _this = (SCDomRank) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { DomRankUserData sub = new DomRankUserData(); input.ReadMessage(sub); _this.AddUserInfo(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (DomRankUserData element in userInfoList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
