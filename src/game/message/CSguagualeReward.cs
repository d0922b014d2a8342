/*
 * Encodes and decodes a message whose only content is an int32 Type, sent as protocol buffer field
 * 1. SetType flags the value present and clears the cached size. SerializedSize and WriteTo emit
 * the value only when it is flagged, and MergeFrom fills the message passed to it from tag 8,
 * discarding other fields.
 */
namespace game.message {
  [System.Serializable]
  public class CSguagualeReward : PacketDistributed {
    public const int typeFieldNumber = 1;
    private bool hasType;
    private int type_;

    public CSguagualeReward() {
    }

    public bool HasType {
      get {
        return hasType;
      }
    }

    public int Type {
      get {
        return type_;
      }
      set {
        SetType (value);
      }
    }

    public void SetType (int value) {
      hasType = true;
      type_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// SetType resets this, so a size computed before a later change is worked out again.
    /// </summary>
    private int memoizedSerializedSize = -1;

    /// <summary>
    /// A Type of 200 needs two varint bytes, so the size is 1 + 2 = 3. The result is reused until
    /// SetType is called again.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1)
        return size;
      
      size = 0;
      if (HasType)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (1, Type);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize ();
      if (HasType) {
        output.WriteInt32 (1, Type);
      }
    }

  public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base)
    {
      CSguagualeReward _this = (CSguagualeReward)_base;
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
           _this.Type = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// A decoded message that lacked tag 8 stays unflagged and reports false here.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasType) return false;
      return true;
    }
  }
}
