/*
 * Carries one string field, AccountId (field 1), as a protocol buffer message. SetAccountId
 * records the value, raises the presence flag and invalidates the cached size. SerializedSize and
 * WriteTo include the field only when the flag is raised, and MergeFrom reads it back from tag 10.
 * IsInitialized is false until the field is set, even to an empty string.
 */
namespace game.message {
  /// <summary>getFriendsList request: the account whose friends are listed.</summary>
  [global::System.Serializable]
  public class CSGetFriendsList : PacketDistributed {
    public const int accountIdFieldNumber = 1;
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
    /// -1 means not computed yet. Any other value is reused by SerializedSize until SetAccountId
    /// resets it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasAccountId) {
        // Costs 1 tag byte + the length varint + the UTF-8 byte count. For example, a 10-character
        // ASCII id gives 1 + 1 + 10 = 12.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, AccountId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasAccountId) {
        output.WriteString(1, AccountId);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSGetFriendsList _this = (CSGetFriendsList) _base;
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
          // Tag 10 is field 1 with the length-delimited wire type. A later occurrence of the tag
          // overwrites an earlier one.
          case 10: {
            _this.AccountId = input.ReadString();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasAccountId) return false;
      return true;
    }
  }
}
