/*
 * Holds a login request as a protocol buffer message with four string fields (AccountName,
 * Password, Rmid, AccountId) and two int32 fields (WithAccount, Type), each paired with its own
 * presence flag. Each setter raises the flag and drops the cached byte count. SerializedSize
 * recounts and caches the size of the present fields, and WriteTo emits them in field-number
 * order. MergeFrom fills an existing instance from a stream tag by tag. IsInitialized reports true
 * only when all six fields have been set, whatever their values.
 */
namespace game.message {
  /// <summary>FirstLogin request; WithAccount 1 logs in with account name and password, 0 as guest.</summary>
  [global::System.Serializable]
  public class CSFirstLogin : PacketDistributed {
    public const int accountNameFieldNumber = 1;
    /// <summary>
    /// Only SetAccountName raises this flag, and nothing in the class lowers it. The flag, not the
    /// string's content, decides whether field 1 is counted and written, so an explicitly set empty
    /// name is still sent.
    /// </summary>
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
    /// <summary>
    /// Every setter in these messages follows the same order: mark the field present, store the
    /// value, then reset memoizedSerializedSize to -1. The reset makes the next SerializedSize call
    /// recount instead of returning a length that no longer matches the fields.
    /// </summary>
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

    public const int rmidFieldNumber = 3;
    private bool hasRmid;
    private string rmid_ = string.Empty;
    public bool HasRmid {
      get {
        return hasRmid;
      }
    }
    public string Rmid {
      get {
        return rmid_;
      }
      set {
        SetRmid(value);
      }
    }
    public void SetRmid(string value) {
      hasRmid = true;
      rmid_ = value;
      memoizedSerializedSize = -1;
    }

    public const int accountIdFieldNumber = 4;
    private bool hasAccountId;
    private string accountId_ = string.Empty;
    public bool HasAccountId {
      get {
        return hasAccountId;
      }
    }
    public string AccountId {
      get {
        return accountId_;
      }
      set {
        SetAccountId(value);
      }
    }
    public void SetAccountId(string value) {
      hasAccountId = true;
      accountId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int withAccountFieldNumber = 5;
    private bool hasWithAccount;
    private int withAccount_;
    public bool HasWithAccount {
      get {
        return hasWithAccount;
      }
    }
    public int WithAccount {
      get {
        return withAccount_;
      }
      set {
        SetWithAccount(value);
      }
    }
    public void SetWithAccount(int value) {
      hasWithAccount = true;
      withAccount_ = value;
      memoizedSerializedSize = -1;
    }

    public const int typeFieldNumber = 6;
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
    /// -1 marks the size as not yet computed, because a real size is never negative. Any other
    /// value is a cached result that stays valid until the next setter call.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      // Worked example: with only AccountName = "abc" set, ComputeStringSize(1, ...) gives 1 tag
      // byte + 1 length byte + 3 UTF-8 bytes = 5. Then setting WithAccount = 1 adds 1 tag byte + 1
      // varint byte, for a total of 7.
      size = 0;
      if (HasAccountName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, AccountName);
      }
      if (HasPassword) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Password);
      }
      if (HasRmid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, Rmid);
      }
      if (HasAccountId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, AccountId);
      }
      // Int32 fields are varint-encoded, so a negative WithAccount or Type costs 10 value bytes
      // instead of 1 to 5.
      if (HasWithAccount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, WithAccount);
      }
      if (HasType) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, Type);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      // Absent fields are left out entirely rather than written as defaults, so a receiver cannot
      // tell an unset field from one that was dropped.
      if (HasAccountName) {
        output.WriteString(1, AccountName);
      }
      if (HasPassword) {
        output.WriteString(2, Password);
      }
      if (HasRmid) {
        output.WriteString(3, Rmid);
      }
      if (HasAccountId) {
        output.WriteString(4, AccountId);
      }
      if (HasWithAccount) {
        output.WriteInt32(5, WithAccount);
      }
      if (HasType) {
        output.WriteInt32(6, Type);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      // The cast throws InvalidCastException if _base is a different message type. Fields already
      // set on _base keep their values unless the input carries them again.
      CSFirstLogin _this = (CSFirstLogin) _base;
      while (true) {
        // ReadTag returns 0 once the input is exhausted, and case 0 then returns the filled
        // instance.
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            // Any tag not listed below is skipped rather than failing the parse. This includes a
            // known field number arriving with an unexpected wire type.
            input.SkipField();
            break;
          }
          // A tag is field number << 3 | wire type. Here 10 is field 1 with wire type 2
          // (length-delimited), and 18, 26 and 34 are fields 2, 3 and 4 the same way.
          case 10: {
            // The assignment goes through the setter, so the flag is raised and a repeated field
            // keeps the last value read.
            _this.AccountName = input.ReadString();
            break;
          }
          case 18: {
            _this.Password = input.ReadString();
            break;
          }
          case 26: {
            _this.Rmid = input.ReadString();
            break;
          }
          case 34: {
            _this.AccountId = input.ReadString();
            break;
          }
          // 40 is field 5 and 48 is field 6, both with wire type 0 (varint).
          case 40: {
            _this.WithAccount = input.ReadInt32();
            break;
          }
          case 48: {
            _this.Type = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// All six fields are required. A message with any setter skipped reports false here, even
    /// though WriteTo would still write the fields that are present.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasAccountName) return false;
      if (!hasPassword) return false;
      if (!hasRmid) return false;
      if (!hasAccountId) return false;
      if (!hasWithAccount) return false;
      if (!hasType) return false;
      return true;
    }
  }
}
