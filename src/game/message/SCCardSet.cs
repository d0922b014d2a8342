/*
 * Carries a list of card ids as repeated varint field 1, with no required fields. AddCardId
 * appends and clears the cached size. SerializedSize and WriteTo walk the ids in insertion order,
 * and MergeFrom appends one id per tag 8.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCCardSet : PacketDistributed {
    public const int cardIdFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<int> cardId_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    public global::System.Collections.Generic.IList<int> cardIdList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(cardId_);
      }
    }
    public int cardIdCount {
      get { return cardId_.Count; }
    }
    public int GetCardId(int index) {
      return cardId_[index];
    }
    public void AddCardId(int value) {
      cardId_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      { int dataSize = 0;
        foreach (int element in cardIdList) {
          dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        // Each id adds one tag byte on top of its varint. Example: ids 1 and 200 take 1 + 2 data
        // bytes plus 2 tags, 5 in total; an empty list gives 0.
        size += 1 * cardId_.Count;
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (cardId_.Count > 0) {
        foreach (int element in cardIdList) {
          output.WriteInt32(1, element);
        }
      }
    }

    /// <summary>
    /// Appends to any ids already held. Only the unpacked form, one tag 8 per id, is read; other
    /// tags are skipped by default.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCCardSet _this = (SCCardSet) _base;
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
          case 8: {
            _this.AddCardId(input.ReadInt32());
            break;
          }
        }
      }
    }

    /// <summary>
    /// No field is required, so even an empty set passes.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
  }
}
