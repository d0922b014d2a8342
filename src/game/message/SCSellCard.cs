using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>Card sale reply: the sold card guids and the new money.</summary>
  [Serializable]
  public class SCSellCard : PacketDistributed {
    private PopsicleList<long> card_guid_ = new PopsicleList<long>();
    public IList<long> card_guidList { get { return Lists.AsReadOnly(card_guid_); } }
    public int card_guidCount { get { return card_guid_.Count; } }
    public long GetCard_guid(int index) { return card_guid_[index]; }
    public void AddCard_guid(long value) { card_guid_.Add(value); }
    private bool hasNew_money;
    private int new_money_;
    public bool HasNew_money { get { return hasNew_money; } }
    public int New_money { get { return new_money_; } set { SetNew_money(value); } }
    public void SetNew_money(int value) { hasNew_money = true; new_money_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (long element in card_guidList) size += CodedOutputStream.ComputeInt64Size(1, element);
      if (HasNew_money) size += CodedOutputStream.ComputeInt32Size(2, New_money);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (long element in card_guidList) output.WriteInt64(1, element);
      if (HasNew_money) output.WriteInt32(2, New_money);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCSellCard _this = (SCSellCard) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.AddCard_guid(input.ReadInt64()); break;
          case 16: _this.New_money = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
