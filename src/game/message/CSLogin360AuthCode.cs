/*
 * Carries one string field, AuthCode (field 1), as a protocol buffer message. SetAuthCode raises
 * the presence flag and drops the cached size. SerializedSize and WriteTo include the field only
 * when present, and MergeFrom restores it from tag 10. IsInitialized is false until AuthCode has
 * been assigned, even if it is assigned an empty string.
 */
namespace game.message {
  /// <summary>Login360AuthCode and Get360UserInfo request: the 360 auth code.</summary>
  [global::System.Serializable]
  public class CSLogin360AuthCode : PacketDistributed {
    public const int authCodeFieldNumber = 1;
    private bool hasAuthCode;
    private string authCode_ = string.Empty;
    public bool HasAuthCode {
      get {
        return hasAuthCode;
      }
    }
    public string AuthCode {
      get {
        return authCode_;
      }
      set {
        SetAuthCode(value);
      }
    }
    public void SetAuthCode(string value) {
      hasAuthCode = true;
      authCode_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 means the size must be recomputed. SetAuthCode writes -1 back after every change.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasAuthCode) {
        // The length prefix is itself a varint, so a code of 128 or more UTF-8 bytes needs 2
        // length bytes: 1 + 2 + 128 = 131.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, AuthCode);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasAuthCode) {
        output.WriteString(1, AuthCode);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSLogin360AuthCode _this = (CSLogin360AuthCode) _base;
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
          // Tag 10 is field 1 with the length-delimited wire type. A repeated tag overwrites the
          // earlier value.
          case 10: {
            _this.AuthCode = input.ReadString();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasAuthCode) return false;
      return true;
    }
  }
}
