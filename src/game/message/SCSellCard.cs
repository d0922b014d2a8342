/*
 * Holds the guids of sold cards and an optional new money amount, and converts them to and from
 * the protobuf wire format. Guids are appended through AddCard_guid and written unpacked, one
 * tagged varint each, in list order, before the money field. MergeFrom appends each guid it reads
 * and keeps the last money value.
 */
namespace game.message {
  /// <summary>Card sale reply: the sold card guids and the new money.</summary>
  [global::System.Serializable]
  public class SCSellCard : PacketDistributed {
    public const int card_guidFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<long> card_guid_ = new Google.ProtocolBuffers.Collections.PopsicleList<long>();
    public global::System.Collections.Generic.IList<long> card_guidList {
      get {
        // A read-only view; AddCard_guid is the way to grow the list and reset the size cache.
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<long>(card_guid_);
      }
    }
    public int card_guidCount {
      get { return card_guid_.Count; }
    }
    /// <summary>
    /// Throws for an index outside 0 to card_guidCount - 1.
    /// </summary>
    public long GetCard_guid(int index) {
      return card_guid_[index];
    }
    public void AddCard_guid(long value) {
      card_guid_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int new_moneyFieldNumber = 2;
    private bool hasNew_money;
    private int new_money_;
    public bool HasNew_money {
      get {
        return hasNew_money;
      }
    }
    public int New_money {
      get {
        return new_money_;
      }
      set {
        SetNew_money(value);
      }
    }
    public void SetNew_money(int value) {
      hasNew_money = true;
      new_money_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      { int dataSize = 0;
        // ComputeInt64Size counts the tag along with each value: guids 5 and 300 take 2 + 3 = 5
        // bytes, New_money 100 adds 2 more, and the total is 7.
        foreach (long element in card_guidList) {
          dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, element);
        }
        size += dataSize;
      }
      if (HasNew_money) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, New_money);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      // An empty list writes nothing, which matches its zero size.
      if (card_guid_.Count > 0) {
        foreach (long element in card_guidList) {
          output.WriteInt64(1, element);
        }
      }
      if (HasNew_money) {
        output.WriteInt32(2, New_money);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCSellCard _this = (SCSellCard) _base;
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
          // Tag 8 is field 1 varint; every occurrence is appended, so duplicate guids are kept.
          case 8: {
            _this.AddCard_guid(input.ReadInt64());
            break;
          }
          case 16: {
            _this.New_money = input.ReadInt32();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
