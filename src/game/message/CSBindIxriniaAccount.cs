/*
 * Serializes four required fields, mode, account name, password and type, numbered 1 to 4 and
 * written in field order. Each setter marks its field present and invalidates the cached size.
 * SerializedSize sums only the present fields, and WriteTo emits them in the same order. MergeFrom
 * decodes them by tag until the stream ends and skips any tag it does not know.
 */
namespace game.message {
  /// <summary>BindIxriniaAccount request: mode 2 sign-up or 1 bind, Base64 account name and password.</summary>
  [global::System.Serializable]
  public class CSBindIxriniaAccount : PacketDistributed {
    public const int modeFieldNumber = 1;
    private bool hasMode;
    private int mode_;
    public bool HasMode {
      get {
        return hasMode;
      }
    }
    public int Mode {
      get {
        return mode_;
      }
      set {
        SetMode(value);
      }
    }
    public void SetMode(int value) {
      hasMode = true;
      mode_ = value;
      memoizedSerializedSize = -1;
    }

    public const int accountNameFieldNumber = 2;
    private bool hasAccountName;
    /// <summary>
    /// Initialised to an empty string, so AccountName is never null before it is set.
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

    public const int passwordFieldNumber = 3;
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

    public const int typeFieldNumber = 4;
    private bool hasType;
    private int type_;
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
        SetType(value);
      }
    }
    public void SetType(int value) {
      hasType = true;
      type_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// A value of -1 means no size is cached; the first SerializedSize call after a change stores
    /// the fresh total here.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasMode) {
        // Mode 1 or 2 fits in one varint byte, so a set mode adds 2 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Mode);
      }
      if (HasAccountName) {
        // A 4-character ASCII name costs 1 + 1 + 4 = 6 bytes; a name longer than 127 bytes needs a
        // second length byte.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, AccountName);
      }
      if (HasPassword) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, Password);
      }
      if (HasType) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Type);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasMode) {
        output.WriteInt32(1, Mode);
      }
      if (HasAccountName) {
        output.WriteString(2, AccountName);
      }
      if (HasPassword) {
        output.WriteString(3, Password);
      }
      if (HasType) {
        output.WriteInt32(4, Type);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSBindIxriniaAccount _this = (CSBindIxriniaAccount) _base;
      while (true) {
        uint tag = input.ReadTag();
        // Tags encode (field << 3) | wire type: 8 and 32 are the varint fields 1 and 4, and 18 and
        // 26 are the length-delimited fields 2 and 3.
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.Mode = input.ReadInt32();
            break;
          }
          case 18: {
            _this.AccountName = input.ReadString();
            break;
          }
          case 26: {
            _this.Password = input.ReadString();
            break;
          }
          case 32: {
            _this.Type = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// All four fields are required. The has flags come from the setters, so a decoded message
    /// passes only if each of the four tags appeared at least once.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasMode) return false;
      if (!hasAccountName) return false;
      if (!hasPassword) return false;
      if (!hasType) return false;
      return true;
    }
  }
}
