using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>The player's mails and whether the mail boxes are full.</summary>
  [Serializable]
  public class SCMailList : PacketDistributed {
    private PopsicleList<PBMail> pbMail_ = new PopsicleList<PBMail>();
    public IList<PBMail> pbMailList { get { return Lists.AsReadOnly(pbMail_); } }
    public int pbMailCount { get { return pbMail_.Count; } }
    public PBMail GetPbMail(int index) { return pbMail_[index]; }
    public void AddPbMail(PBMail value) { pbMail_.Add(value); }
    private bool hasIsfull;
    private int isfull_;
    public bool HasIsfull { get { return hasIsfull; } }
    public int Isfull { get { return isfull_; } set { SetIsfull(value); } }
    public void SetIsfull(int value) { hasIsfull = true; isfull_ = value; }
    private bool hasFriendIsfull;
    private int friendIsfull_;
    public bool HasFriendIsfull { get { return hasFriendIsfull; } }
    public int FriendIsfull { get { return friendIsfull_; } set { SetFriendIsfull(value); } }
    public void SetFriendIsfull(int value) { hasFriendIsfull = true; friendIsfull_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (PBMail element in pbMailList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      if (HasIsfull) size += CodedOutputStream.ComputeInt32Size(2, Isfull);
      if (HasFriendIsfull) size += CodedOutputStream.ComputeInt32Size(3, FriendIsfull);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (PBMail element in pbMailList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      if (HasIsfull) output.WriteInt32(2, Isfull);
      if (HasFriendIsfull) output.WriteInt32(3, FriendIsfull);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCMailList _this = (SCMailList) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { PBMail sub = new PBMail(); input.ReadMessage(sub); _this.AddPbMail(sub); break; }
          case 16: _this.Isfull = input.ReadInt32(); break;
          case 24: _this.FriendIsfull = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (PBMail element in pbMailList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
