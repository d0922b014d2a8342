/*
 * Serializes two string fields, account name as field 1 and password as field 2, in that order,
 * sending each only after its setter has run. The setters reset the cached size. MergeFrom reads
 * both back from length-delimited tags and stops at tag 0, which marks the end of input.
 */
namespace game.message {
  /// <summary>AccountLogin and accountBinding request: Base64 account name and password.</summary>
  [global::System.Serializable]
  public class CSAccountLogin : PacketDistributed {
    public const int accountNameFieldNumber = 1;
    private bool hasAccountName;
    /// <summary>
    /// Starts empty rather than null, so reading an unset name yields an empty string while
    /// HasAccountName stays false.
    /// </summary>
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

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasAccountName) {
        // The size is the tag, a length varint and the UTF-8 bytes: a 3-byte name costs 1 + 1 + 3
        // = 5 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, AccountName);
      }
      if (HasPassword) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Password);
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
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSAccountLogin _this = (CSAccountLogin) _base;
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
          // Tag 10 is field 1 with wire type 2 ((1 << 3) | 2), and tag 18 below is field 2
          // likewise; any other tag is skipped by the default branch.
          case 10: {
            _this.AccountName = input.ReadString();
            break;
          }
          case 18: {
            _this.Password = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Both fields must have been set, even to empty strings; a message that has only one of them
    /// is reported incomplete.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasAccountName) return false;
      if (!hasPassword) return false;
      return true;
    }
  }
}
