/*
 * Holds three optional strings as protobuf fields: AccountName as 1, Uid as 2 and Rmid as 3. Each
 * field has a presence flag, which its setter raises while also clearing the cached byte size.
 * SerializedSize and WriteTo both follow field order and skip fields that were never set.
 * MergeFrom fills fields by tag, skips unknown ones and returns at the end of input.
 */
namespace game.message {
  /// <summary>Account register reply.</summary>
  [global::System.Serializable]
  public class SCAccountRegister : PacketDistributed {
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

    /// <summary>
    /// Uid is field 2 here, not 1, so its tag on the wire is 18.
    /// </summary>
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

    public const int rmidFieldNumber = 3;
    private bool hasRmid;
    /// <summary>
    /// Reads as string.Empty until SetRmid is called. Until then it adds nothing to the size and is
    /// not written.
    /// </summary>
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

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasAccountName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, AccountName);
      }
      if (HasUid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Uid);
      }
      if (HasRmid) {
        // A Rmid of 200 ASCII characters needs a 2-byte length prefix, so it adds 1 + 2 + 200 =
        // 203.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, Rmid);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasAccountName) {
        output.WriteString(1, AccountName);
      }
      if (HasUid) {
        output.WriteString(2, Uid);
      }
      if (HasRmid) {
        output.WriteString(3, Rmid);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCAccountRegister _this = (SCAccountRegister) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          // Skipping unknown tags lets data with fields beyond 3 still parse into this class.
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            _this.AccountName = input.ReadString();
            break;
          }
          case 18: {
            _this.Uid = input.ReadString();
            break;
          }
          // Tag 26 is field 3, length-delimited (3*8+2).
          case 26: {
            _this.Rmid = input.ReadString();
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
