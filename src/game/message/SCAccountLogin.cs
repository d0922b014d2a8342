/*
 * Holds three optional strings, Uid, AccountName and AccountId, as protobuf fields 1 to 3, each
 * with a presence flag set by its setter. Every setter clears the cached size. SerializedSize sums
 * only the present fields and stores the result, and WriteTo writes them in field order. MergeFrom
 * reads tags until the end of input, overwrites a field each time its tag appears and skips
 * anything else.
 */
namespace game.message {
  /// <summary>Account login reply.</summary>
  [global::System.Serializable]
  public class SCAccountLogin : PacketDistributed {
    public const int uidFieldNumber = 1;
    private bool hasUid;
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

    public const int accountNameFieldNumber = 2;
    /// <summary>
    /// True once AccountName is set, even to an empty string, which is then written as a
    /// zero-length field.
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
    public void SetAccountName(string value) {
      hasAccountName = true;
      accountName_ = value;
      memoizedSerializedSize = -1;
    }

    public const int accountIdFieldNumber = 3;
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

    /// <summary>
    /// -1 means the size must be recomputed, and each of the three setters puts it back to -1.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasUid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Uid);
      }
      if (HasAccountName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, AccountName);
      }
      if (HasAccountId) {
        // Each string costs its tag, its length prefix and its UTF-8 bytes. With all three fields
        // set to "ab", "cd" and "ef", the total is 3 × 4 = 12.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, AccountId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasUid) {
        output.WriteString(1, Uid);
      }
      if (HasAccountName) {
        output.WriteString(2, AccountName);
      }
      if (HasAccountId) {
        output.WriteString(3, AccountId);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCAccountLogin _this = (SCAccountLogin) _base;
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
          // Tags 10, 18 and 26 are fields 1, 2 and 3, each length-delimited: field*8+2.
          case 10: {
            _this.Uid = input.ReadString();
            break;
          }
          case 18: {
            _this.AccountName = input.ReadString();
            break;
          }
          case 26: {
            _this.AccountId = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// No field is required, so this always reports complete.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
  }
}
