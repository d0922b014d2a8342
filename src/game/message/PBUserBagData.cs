using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>The player's cards and items.</summary>
  [Serializable]
  public class PBUserBagData : PacketDistributed {
    private PopsicleList<CardInfo> cardInfo_ = new PopsicleList<CardInfo>();
    public IList<CardInfo> cardInfoList { get { return Lists.AsReadOnly(cardInfo_); } }
    public int cardInfoCount { get { return cardInfo_.Count; } }
    public CardInfo GetCardInfo(int index) { return cardInfo_[index]; }
    public void AddCardInfo(CardInfo value) { cardInfo_.Add(value); }
    private PopsicleList<ItemInfo> itemInfo_ = new PopsicleList<ItemInfo>();
    public IList<ItemInfo> itemInfoList { get { return Lists.AsReadOnly(itemInfo_); } }
    public int itemInfoCount { get { return itemInfo_.Count; } }
    public ItemInfo GetItemInfo(int index) { return itemInfo_[index]; }
    public void AddItemInfo(ItemInfo value) { itemInfo_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (CardInfo element in cardInfoList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      foreach (ItemInfo element in itemInfoList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (CardInfo element in cardInfoList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (ItemInfo element in itemInfoList) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      PBUserBagData _this = (PBUserBagData) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { CardInfo sub = new CardInfo(); input.ReadMessage(sub); _this.AddCardInfo(sub); break; }
          case 18: { ItemInfo sub = new ItemInfo(); input.ReadMessage(sub); _this.AddItemInfo(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (CardInfo element in cardInfoList) if (!element.IsInitialized()) return false;
      foreach (ItemInfo element in itemInfoList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
