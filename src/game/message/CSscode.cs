/*
 * Carries one string, Scode, as length-delimited protocol buffer field 1. A presence flag decides
 * whether it is counted, written and treated as initialized. MergeFrom reads it from tag 10 into
 * the message it is given and skips anything else.
 */
namespace game.message {
  [System.Serializable]
  public class CSscode : PacketDistributed {
    public const int scodeFieldNumber = 1;
    private bool hasScode;
    private string scode_ = string.Empty;

    public CSscode() {
    }

    public bool HasScode {
      get {
        return hasScode;
      }
    }

    public string Scode {
      get {
        return scode_;
      }
      set {
        SetScode (value);
      }
    }

    public void SetScode (string value) {
      hasScode = true;
      scode_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// A value of -1 means the size is not yet computed. SetScode resets it, so a changed string's
    /// length is counted again.
    /// </summary>
    private int memoizedSerializedSize = -1;

    /// <summary>
    /// A Scode of "ab12" sizes to 1 tag byte, 1 length byte and 4 content bytes, 6 in all. An unset
    /// Scode gives 0.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1)
        return size;
      
      size = 0;
      if (HasScode)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (1, Scode);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize ();
      if (HasScode) {
        output.WriteString (1, Scode);
      }
    }

  public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base)
    {
      CSscode _this = (CSscode)_base;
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
          case 10: {
           _this.Scode = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// An empty string set through SetScode still counts as present and passes this check.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasScode) return false;
      return true;
    }
  }
}
