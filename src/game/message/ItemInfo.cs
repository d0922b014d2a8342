/*
 * Holds an item id and a count as a protocol buffer message. Setters record presence and reset the
 * cached size, SerializedSize and WriteTo cover the present fields, and MergeFrom reads varint
 * tags 8 and 16 into a target object until the input ends.
 */
namespace game.message {

  [System.Serializable]
  public class ItemInfo : PacketDistributed {
    #region Global
    public const int itemIdFieldNumber = 1;
    private bool hasItemId;
    private int itemId_;

    public const int countFieldNumber = 2;
    private bool hasCount;
    private int count_;
   
    #endregion
    #region Members
    private int memoizedSerializedSize = -1;
    public ItemInfo() {
    }

    #endregion

    #region Properties
    public bool HasItemId {
      get { return hasItemId; }
    }
    public int ItemId {
      get { return itemId_; }
      set { SetItemId(value); }
    }
    public void SetItemId(int value) {
      hasItemId = true;
      itemId_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasCount {
      get { return hasCount; }
    }
    public int Count {
      get { return count_; }
      set { SetCount(value); }
    }
    /// <summary>
    /// Marks presence even for 0, which keeps the required-field check in IsInitialized satisfied.
    /// </summary>
    public void SetCount(int value) {
      hasCount = true;
      count_ = value;
      memoizedSerializedSize = -1;
    }
    #endregion
   
    /// <summary>
    /// ItemId 1001 and Count 3 give (1 + 2) + (1 + 1) = 5 bytes, since 1001 needs a two-byte
    /// varint.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasItemId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ItemId);
      }
      if (HasCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Count);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int _ = SerializedSize();
      if (HasItemId) {
        output.WriteInt32(1, ItemId);
      }
      if (HasCount) {
        output.WriteInt32(2, Count);
      }
    }

    /// <summary>
    /// Repeated tags overwrite the earlier value, and unknown tags are skipped.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      ItemInfo thisBase = (ItemInfo)_base;
      while (true) {
         uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return thisBase;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            thisBase.ItemId = input.ReadInt32();
            break;
           }
          case 16: {
            thisBase.Count = input.ReadInt32();
            break;
           }
        }
      }
    }

    /// <summary>
    /// Both fields are required; a message holding only ItemId returns false.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasItemId) return false;
      if (!hasCount) return false;
      return true;
    }
  }
}
