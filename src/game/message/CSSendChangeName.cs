/*
 * Carries one string field, Name (field 1), as a protocol buffer message with a presence flag.
 * SetName raises the flag and drops the cached size. SerializedSize and WriteTo cover the field
 * only when present, and MergeFrom restores it from tag 10. IsInitialized reports false until a
 * name has been assigned, even an empty one.
 */
namespace game.message {
  /// <summary>sendChangeName request: the new name.</summary>
  [global::System.Serializable]
  public class CSSendChangeName : PacketDistributed {
    public const int nameFieldNumber = 1;
    private bool hasName;
    private string name_ = string.Empty;
    public bool HasName {
      get {
        return hasName;
      }
    }
    public string Name {
      get {
        return name_;
      }
      set {
        SetName(value);
      }
    }
    public void SetName(string value) {
      hasName = true;
      name_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 is the stale marker. SetName writes it back on every call.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasName) {
        // The string is counted in UTF-8 bytes, not characters. A name of 4 two-byte characters
        // costs 1 + 1 + 8 = 10.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Name);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasName) {
        output.WriteString(1, Name);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSSendChangeName _this = (CSSendChangeName) _base;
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
          // Tag 10 is field 1 with the length-delimited wire type.
          case 10: {
            _this.Name = input.ReadString();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasName) return false;
      return true;
    }
  }
}
