/*
 * Carries a buff's id and value as two optional int32 fields with protocol buffer encoding. Each
 * setter records that its field is present and clears the cached size. SerializedSize and WriteTo
 * include only present fields, in field-number order, and MergeFrom sets them from tags 8 and 16.
 */
namespace game.message {
  /// <summary>One buff on a battle action: buff id and value.</summary>
  [global::System.Serializable]
  public class DataBuffInfo : PacketDistributed {
    public const int buf_idFieldNumber = 1;
    private bool hasBuf_id;
    private int buf_id_;
    public bool HasBuf_id {
      get {
        return hasBuf_id;
      }
    }
    public int Buf_id {
      get {
        return buf_id_;
      }
      set {
        SetBuf_id(value);
      }
    }
    /// <summary>
    /// Setting any value, zero included, marks the field present, so it will be written; nothing
    /// here clears the flag again.
    /// </summary>
    public void SetBuf_id(int value) {
      hasBuf_id = true;
      buf_id_ = value;
      memoizedSerializedSize = -1;
    }

    public const int buf_valueFieldNumber = 2;
    private bool hasBuf_value;
    private int buf_value_;
    public bool HasBuf_value {
      get {
        return hasBuf_value;
      }
    }
    public int Buf_value {
      get {
        return buf_value_;
      }
      set {
        SetBuf_value(value);
      }
    }
    public void SetBuf_value(int value) {
      hasBuf_value = true;
      buf_value_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBuf_id) {
        // An int32 costs one tag byte plus its varint: an id of 5 takes 2 bytes, 300 takes 3, and
        // a negative value takes 11 because it is sign-extended to ten varint bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Buf_id);
      }
      if (HasBuf_value) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Buf_value);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBuf_id) {
        output.WriteInt32(1, Buf_id);
      }
      if (HasBuf_value) {
        output.WriteInt32(2, Buf_value);
      }
    }

    /// <summary>
    /// Fields are set on _base, not on this, and _base is also the object returned. If a field
    /// number appears twice, the last value read is kept.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DataBuffInfo _this = (DataBuffInfo) _base;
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
            _this.Buf_id = input.ReadInt32();
            break;
          }
          case 16: {
            _this.Buf_value = input.ReadInt32();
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
