/*
 * Carries four string fields, Rmid, Uid, AccountId and Platform (fields 1 to 4), as a protocol
 * buffer message with a presence flag per field. Each setter raises its flag and resets the shared
 * cached size. SerializedSize sums the present fields and caches the result, and WriteTo writes
 * them in field order. MergeFrom maps tags 10, 18, 26 and 34 back to the four fields.
 * IsInitialized holds only when all four have been set.
 */
namespace game.message {
  /// <summary>normalLogin request.</summary>
  [global::System.Serializable]
  public class CSNormalLogin : PacketDistributed {
    public const int rmidFieldNumber = 1;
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

    public const int uidFieldNumber = 2;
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

    public const int platformFieldNumber = 4;
    private bool hasPlatform;
    private string platform_ = string.Empty;
    public bool HasPlatform {
      get {
        return hasPlatform;
      }
    }
    public string Platform {
      get {
        return platform_;
      }
      set {
        SetPlatform(value);
      }
    }
    public void SetPlatform(string value) {
      hasPlatform = true;
      platform_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Shared by all four setters, so changing any one field forces a full recount on the next
    /// SerializedSize call.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      // Each present field costs 1 tag byte + a length varint + its UTF-8 bytes. For example, Rmid
      // "x", Uid "12", AccountId "abc" and Platform "ios" give 3 + 4 + 5 + 5 = 17.
      size = 0;
      if (HasRmid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Rmid);
      }
      if (HasUid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Uid);
      }
      if (HasAccountId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, AccountId);
      }
      if (HasPlatform) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, Platform);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      // The order matches the field numbers 1 to 4. Unset fields produce no bytes at all.
      if (HasRmid) {
        output.WriteString(1, Rmid);
      }
      if (HasUid) {
        output.WriteString(2, Uid);
      }
      if (HasAccountId) {
        output.WriteString(3, AccountId);
      }
      if (HasPlatform) {
        output.WriteString(4, Platform);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSNormalLogin _this = (CSNormalLogin) _base;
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
          // 10, 18, 26 and 34 are fields 1, 2, 3 and 4, each with the length-delimited wire type
          // (n << 3 | 2).
          case 10: {
            _this.Rmid = input.ReadString();
            break;
          }
          case 18: {
            _this.Uid = input.ReadString();
            break;
          }
          case 26: {
            _this.AccountId = input.ReadString();
            break;
          }
          case 34: {
            _this.Platform = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Empty strings satisfy this check once their setters have run; only presence is tested.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasRmid) return false;
      if (!hasUid) return false;
      if (!hasAccountId) return false;
      if (!hasPlatform) return false;
      return true;
    }
  }
}
