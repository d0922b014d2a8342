/*
 * Carries three int32 values, Type, Times and IsFree, and encodes them as protocol buffer varint
 * fields 1 to 3. Setters mark a field present and clear the cached size, and both SerializedSize
 * and WriteTo skip absent fields. MergeFrom decodes into the instance it is given through those
 * setters. IsInitialized requires all three fields to have been set.
 */
namespace game.message {
  [System.Serializable]
  public class CSchouka : PacketDistributed {
    public const int typeFieldNumber = 1;
    public const int timesFieldNumber = 2;
    public const int isFreeFieldNumber = 3;
    /// <summary>
    /// The presence flag separates an explicit 0 from an untouched field; only flagged fields are
    /// counted and sent.
    /// </summary>
    private bool hasType;
    private int type_;
    private bool hasTimes;
    private int times_;
    private bool hasIsFree;
    private int isFree_;

    public CSchouka() {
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

    public bool HasTimes {
      get {
        return hasTimes;
      }
    }

    public int Times {
      get {
        return times_;
      }
      set {
        SetTimes (value);
      }
    }

    public void SetTimes (int value) {
      hasTimes = true;
      times_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasIsFree {
      get {
        return hasIsFree;
      }
    }

    /// <summary>
    /// IsFree is an int, not a bool, so any int32 value passes through encoding and decoding
    /// unchanged.
    /// </summary>
    public int IsFree {
      get {
        return isFree_;
      }
      set {
        SetIsFree (value);
      }
    }

    public void SetIsFree (int value) {
      hasIsFree = true;
      isFree_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached after the first call and cleared by the setters of Type, Times and IsFree.
    /// </summary>
    private int memoizedSerializedSize = -1;

    /// <summary>
    /// Each flagged field costs one tag byte plus its varint. Type 5 costs 1 + 1 = 2 bytes, while a
    /// negative value such as -1 is sign-extended to ten varint bytes, giving 11.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1)
        return size;
      
      size = 0;
      if (HasType)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (1, Type);
      if (HasTimes)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (2, Times);
      if (HasIsFree)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (3, IsFree);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize ();
      if (HasType) {
        output.WriteInt32 (1, Type);
      }
      if (HasTimes) {
        output.WriteInt32 (2, Times);
      }
      if (HasIsFree) {
        output.WriteInt32 (3, IsFree);
      }
    }

  public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base)
    {
      CSchouka _this = (CSchouka)_base;
      while (true) {
        // Varint tags are the field number times 8: 8 for Type, 16 for Times and 24 for IsFree. A
        // tag of 0 marks the end of input.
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
          case 16: {
           _this.Times = input.ReadInt32();
            break;
          }
          case 24: {
           _this.IsFree = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// All three fields must have been set, even if only to 0, for this to return true.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasType) return false;
      if (!hasTimes) return false;
      if (!hasIsFree) return false;
      return true;
    }
  }
}
