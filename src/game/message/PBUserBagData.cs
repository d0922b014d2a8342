/*
 * Holds two repeated lists of nested messages and encodes each element as a length-delimited
 * sub-message. The Add methods append an element and reset the cached size, while the list
 * properties return read-only views, so elements are added only through Add. SerializedSize and
 * WriteTo both walk the cards first and then the items. MergeFrom decodes each tag-10 or tag-18
 * entry into a new element and appends it.
 */
namespace game.message {
  /// <summary>The player's cards and items.</summary>
  [global::System.Serializable]
  public class PBUserBagData : PacketDistributed {
    public const int cardInfoFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.CardInfo> cardInfo_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.CardInfo>();
    public global::System.Collections.Generic.IList<global::game.message.CardInfo> cardInfoList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.CardInfo>(cardInfo_);
      }
    }
    public int cardInfoCount {
      get { return cardInfo_.Count; }
    }
    public global::game.message.CardInfo GetCardInfo(int index) {
      return cardInfo_[index];
    }
    /// <summary>
    /// Elements keep the order they were added in, duplicates are allowed, and WriteTo emits them
    /// in that same order.
    /// </summary>
    public void AddCardInfo(global::game.message.CardInfo value) {
      cardInfo_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int itemInfoFieldNumber = 2;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.ItemInfo> itemInfo_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.ItemInfo>();
    public global::System.Collections.Generic.IList<global::game.message.ItemInfo> itemInfoList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.ItemInfo>(itemInfo_);
      }
    }
    public int itemInfoCount {
      get { return itemInfo_.Count; }
    }
    public global::game.message.ItemInfo GetItemInfo(int index) {
      return itemInfo_[index];
    }
    public void AddItemInfo(global::game.message.ItemInfo value) {
      itemInfo_.Add(value);
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Only AddCardInfo and AddItemInfo reset this cache, so a change made inside an element after
    /// it was added does not clear it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      foreach (global::game.message.CardInfo element in cardInfoList) {
        // Each element costs a one-byte tag, a varint length prefix and its own encoded size.
        // Example: a card whose encoding is 200 bytes adds 1 + 2 + 200 = 203, because the length
        // 200 needs two varint bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      foreach (global::game.message.ItemInfo element in itemInfoList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (global::game.message.CardInfo element in cardInfoList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        // The length written here must equal the number of bytes element.WriteTo produces;
        // otherwise a reader misplaces every field that follows.
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (global::game.message.ItemInfo element in itemInfoList) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PBUserBagData _this = (PBUserBagData) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          // Tag 10 is field 1 with wire type 2. ReadMessage reads the length prefix and decodes
          // that many bytes into the fresh element, which is then appended, so repeated entries
          // accumulate rather than replace one another.
          case 10: {
            global::game.message.CardInfo subBuilder = new global::game.message.CardInfo();
            input.ReadMessage(subBuilder);
            _this.AddCardInfo(subBuilder);
            break;
          }
          case 18: {
            global::game.message.ItemInfo subBuilder = new global::game.message.ItemInfo();
            input.ReadMessage(subBuilder);
            _this.AddItemInfo(subBuilder);
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // Returns false at the first element that fails its own check, cards before items. Empty
      // lists pass.
      foreach (global::game.message.CardInfo element in cardInfoList) {
        if (!element.IsInitialized()) return false;
      }
      foreach (global::game.message.ItemInfo element in itemInfoList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
