/*
 * Carries one optional string, Token, as protobuf field 1. A flag records whether it was set, the
 * byte size is cached, and the parse loop skips unknown fields.
 */
namespace game.message {
  /// <summary>360 access token reply.</summary>
  [global::System.Serializable]
  public class SC360Token : PacketDistributed {
    public const int tokenFieldNumber = 1;
    /// <summary>
    /// SetToken sets this even for an empty string, and the field is then written. Until then Token
    /// reads as string.Empty and nothing is written.
    /// </summary>
    private bool hasToken;
    private string token_ = string.Empty;
    public bool HasToken {
      get {
        return hasToken;
      }
    }
    public string Token {
      get {
        return token_;
      }
      set {
        SetToken(value);
      }
    }
    public void SetToken(string value) {
      hasToken = true;
      token_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasToken) {
        // The size is the tag byte, the length prefix and the UTF-8 bytes: "abc" gives 1 + 1 + 3 =
        // 5.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Token);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasToken) {
        output.WriteString(1, Token);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC360Token _this = (SC360Token) _base;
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
          // Tag 10 is field 1, length-delimited. If field 1 appears again, the later value
          // overwrites the earlier one.
          case 10: {
            _this.Token = input.ReadString();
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
