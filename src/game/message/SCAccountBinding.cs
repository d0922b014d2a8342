/*
 * Holds one optional string, Uid, as protobuf field 1. It has a presence flag, a byte-size cache
 * that SetUid clears, and a read loop that ends at tag 0 and skips unknown tags.
 */
namespace game.message {
  /// <summary>Guest account binding reply.</summary>
  [global::System.Serializable]
  public class SCAccountBinding : PacketDistributed {
    public const int uidFieldNumber = 1;
    private bool hasUid;
    /// <summary>
    /// Reads as string.Empty until set. Only SetUid or the Uid setter makes the field count as
    /// present.
    /// </summary>
    private string uid_ = string.Empty;
    public bool HasUid {
      get {
        return hasUid;
      }
    }
    public string Uid {
      get {
        return uid_;
      }
      set {
        SetUid(value);
      }
    }
    public void SetUid(string value) {
      hasUid = true;
      uid_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasUid) {
        // The size is the tag, the length prefix and the UTF-8 bytes: a 10-character ASCII Uid
        // gives 1 + 1 + 10 = 12.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Uid);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasUid) {
        output.WriteString(1, Uid);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCAccountBinding _this = (SCAccountBinding) _base;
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
          // Tag 10 is field 1, length-delimited (1*8+2).
          case 10: {
            _this.Uid = input.ReadString();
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
