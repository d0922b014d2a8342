/*
 * Wraps a single int32 Type as protocol buffer field 1 and tracks whether it was set, so
 * SerializedSize, WriteTo and IsInitialized can act on its presence. MergeFrom reads tags until
 * the input ends, storing tag 8 through SetType and skipping every other tag.
 */
namespace game.message {
  [System.Serializable]
  public class CSguaguale : PacketDistributed {
    public const int typeFieldNumber = 1;
    private bool hasType;
    private int type_;

    public CSguaguale() {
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
    /// Cached once; SetType clears it, so the next SerializedSize call computes it again.
    /// </summary>
    private int memoizedSerializedSize = -1;

    /// <summary>
    /// With Type set to 3 the size is 1 tag byte plus 1 value byte, giving 2. With Type unset the
    /// size is 0 and WriteTo emits nothing.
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
      CSguaguale _this = (CSguaguale)_base;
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
    /// Returns false until SetType has run at least once, whether called directly, through the Type
    /// property or via MergeFrom.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasType) return false;
      return true;
    }
  }
}
