/*
 * Holds a pair of optional integers as a protocol buffer message, with presence flags, a cached
 * serialized size, a writer and a tag-driven reader.
 */
namespace game.message {

  [System.Serializable]
  public class DropBag : PacketDistributed {
    #region Global
    public const int typeFieldNumber = 1;
    private bool hasType;
    private int type_;

    public const int valueFieldNumber = 2;
    private bool hasValue;
    private int value_;
   
    #endregion
    #region Members
    private int memoizedSerializedSize = -1;
    public DropBag() {
    }

    #endregion

    #region Properties
    public bool HasType {
      get { return hasType; }
    }
    public int Type {
      get { return type_; }
      set { SetType(value); }
    }
    /// <summary>
    /// Marks presence even for 0; an unset field is left out of both the size and the output.
    /// </summary>
    public void SetType(int value) {
      hasType = true;
      type_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasValue {
      get { return hasValue; }
    }
    public int Value {
      get { return value_; }
      set { SetValue(value); }
    }
    public void SetValue(int value) {
      hasValue = true;
      value_ = value;
      memoizedSerializedSize = -1;
    }
    #endregion
   
    /// <summary>
    /// With both fields set to values below 128 the size is 2 + 2 = 4 bytes; with neither set it is
    /// 0.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasType) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Type);
      }
      if (HasValue) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Value);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int _ = SerializedSize();
      if (HasType) {
        output.WriteInt32(1, Type);
      }
      if (HasValue) {
        output.WriteInt32(2, Value);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DropBag thisBase = (DropBag)_base;
      while (true) {
         uint tag = input.ReadTag();
        // Tag 8 is field 1 and tag 16 is field 2, both varints. A tag of 0 ends the loop, and any
        // other tag is skipped.
        switch (tag) {
          case 0: {
            return thisBase;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            thisBase.Type = input.ReadInt32();
            break;
           }
          case 16: {
            thisBase.Value = input.ReadInt32();
            break;
           }
        }
      }
    }

    /// <summary>
    /// No field is required, so even an empty bag passes.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
  }
}
