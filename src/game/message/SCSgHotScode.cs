using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>Gift code reward: dollar, money, cards and a message.</summary>
  [Serializable]
  public class SCSgHotScode : PacketDistributed {
    private bool hasBaseData;
    private PBUserBaseData baseData_ = new PBUserBaseData();
    public bool HasBaseData { get { return hasBaseData; } }
    public PBUserBaseData BaseData { get { return baseData_; } set { SetBaseData(value); } }
    public void SetBaseData(PBUserBaseData value) { hasBaseData = true; baseData_ = value; }
    private bool hasBagData;
    private PBUserBagData bagData_ = new PBUserBagData();
    public bool HasBagData { get { return hasBagData; } }
    public PBUserBagData BagData { get { return bagData_; } set { SetBagData(value); } }
    public void SetBagData(PBUserBagData value) { hasBagData = true; bagData_ = value; }
    private bool hasDollar;
    private int dollar_;
    public bool HasDollar { get { return hasDollar; } }
    public int Dollar { get { return dollar_; } set { SetDollar(value); } }
    public void SetDollar(int value) { hasDollar = true; dollar_ = value; }
    private bool hasMoney;
    private int money_;
    public bool HasMoney { get { return hasMoney; } }
    public int Money { get { return money_; } set { SetMoney(value); } }
    public void SetMoney(int value) { hasMoney = true; money_ = value; }
    private PopsicleList<int> cardId_ = new PopsicleList<int>();
    public IList<int> cardIdList { get { return Lists.AsReadOnly(cardId_); } }
    public int cardIdCount { get { return cardId_.Count; } }
    public int GetCardId(int index) { return cardId_[index]; }
    public void AddCardId(int value) { cardId_.Add(value); }
    private bool hasOtherMsg;
    private string otherMsg_ = string.Empty;
    public bool HasOtherMsg { get { return hasOtherMsg; } }
    public string OtherMsg { get { return otherMsg_; } set { SetOtherMsg(value); } }
    public void SetOtherMsg(string value) { hasOtherMsg = true; otherMsg_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasBaseData) {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      if (HasBagData) {
        int msgSize = BagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      if (HasDollar) size += CodedOutputStream.ComputeInt32Size(3, Dollar);
      if (HasMoney) size += CodedOutputStream.ComputeInt32Size(4, Money);
      foreach (int element in cardIdList) size += CodedOutputStream.ComputeInt32Size(5, element);
      if (HasOtherMsg) size += CodedOutputStream.ComputeStringSize(6, OtherMsg);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBaseData) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BaseData.SerializedSize());
        BaseData.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
      if (HasDollar) output.WriteInt32(3, Dollar);
      if (HasMoney) output.WriteInt32(4, Money);
      foreach (int element in cardIdList) output.WriteInt32(5, element);
      if (HasOtherMsg) output.WriteString(6, OtherMsg);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCSgHotScode _this = (SCSgHotScode) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { PBUserBaseData sub = new PBUserBaseData(); input.ReadMessage(sub); _this.BaseData = sub; break; }
          case 18: { PBUserBagData sub = new PBUserBagData(); input.ReadMessage(sub); _this.BagData = sub; break; }
          case 24: _this.Dollar = input.ReadInt32(); break;
          case 32: _this.Money = input.ReadInt32(); break;
          case 40: _this.AddCardId(input.ReadInt32()); break;
          case 50: _this.OtherMsg = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (HasBaseData && !BaseData.IsInitialized()) return false;
      if (HasBagData && !BagData.IsInitialized()) return false;
      return true;
    }
  }
}
