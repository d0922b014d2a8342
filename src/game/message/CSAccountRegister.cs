/*
 * Serializes three strings, account name, password and referrer code, as fields 1 to 3, writing
 * each in field order only when its setter has run. Each setter clears the cached size, so
 * SerializedSize recomputes before the next write. MergeFrom reads the same fields back and
 * returns at the end of input, skipping any tag it does not know.
 */
namespace game.message {
  /// <summary>AccountRegister request: Base64 account name and password, and the referrer code.</summary>
  [global::System.Serializable]
  public class CSAccountRegister : PacketDistributed {
    public const int accountNameFieldNumber = 1;
    private bool hasAccountName;
    private string accountName_ = string.Empty;
    public bool HasAccountName {
      get {
        return hasAccountName;
      }
    }
    public string AccountName {
      get {
        return accountName_;
      }
      set {
        SetAccountName(value);
      }
    }
    public void SetAccountName(string value) {
      hasAccountName = true;
      accountName_ = value;
      memoizedSerializedSize = -1;
    }

    public const int passwordFieldNumber = 2;
    private bool hasPassword;
    private string password_ = string.Empty;
    public bool HasPassword {
      get {
        return hasPassword;
      }
    }
    public string Password {
      get {
        return password_;
      }
      set {
        SetPassword(value);
      }
    }
    public void SetPassword(string value) {
      hasPassword = true;
      password_ = value;
      memoizedSerializedSize = -1;
    }

    public const int refCodeFieldNumber = 3;
    private bool hasRefCode;
    /// <summary>
    /// Empty by default, so RefCode never reads as null before it is set; HasRefCode is what tells
    /// an unset code from a set one.
    /// </summary>
    private string refCode_ = string.Empty;
    public bool HasRefCode {
      get {
        return hasRefCode;
      }
    }
    public string RefCode {
      get {
        return refCode_;
      }
      set {
        SetRefCode(value);
      }
    }
    public void SetRefCode(string value) {
      hasRefCode = true;
      refCode_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// A value of -1 marks the cached size as stale, and every setter puts it back to -1.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasAccountName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, AccountName);
      }
      if (HasPassword) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Password);
      }
      if (HasRefCode) {
        // A referrer code of 6 ASCII characters adds 1 tag byte + 1 length byte + 6 = 8 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, RefCode);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasAccountName) {
        output.WriteString(1, AccountName);
      }
      if (HasPassword) {
        output.WriteString(2, Password);
      }
      if (HasRefCode) {
        output.WriteString(3, RefCode);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSAccountRegister _this = (CSAccountRegister) _base;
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
            _this.AccountName = input.ReadString();
            break;
          }
          case 18: {
            _this.Password = input.ReadString();
            break;
          }
          // Tag 26 is field 3, length-delimited ((3 << 3) | 2); if the field appears twice, the
          // later value overwrites the earlier one.
          case 26: {
            _this.RefCode = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The referrer code is required just like the other two fields; an empty string set through
    /// SetRefCode still passes.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasAccountName) return false;
      if (!hasPassword) return false;
      if (!hasRefCode) return false;
      return true;
    }
  }
}
