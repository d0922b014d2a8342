/*
 * Carries two optional strings, rmid (field 1) and account id (field 2), each with a flag
 * recording whether it was set, and encodes them in protocol buffer wire format. The setters raise
 * the flag and clear the cached size. SerializedSize and WriteTo include only fields whose flag is
 * set, so a field that was never set is left off the wire even though its getter returns an empty
 * string.
 */
namespace game.message {
  /// <summary>Platform uid login reply.</summary>
  [global::System.Serializable]
  public class SCUIDPlayerRegister : PacketDistributed {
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

    public const int accountIdFieldNumber = 2;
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

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasRmid) {
        // ComputeStringSize counts the tag, the varint length and the UTF-8 bytes; "abc" as field
        // 1 takes 1 + 1 + 3 = 5 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Rmid);
      }
      if (HasAccountId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, AccountId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasRmid) {
        output.WriteString(1, Rmid);
      }
      if (HasAccountId) {
        output.WriteString(2, AccountId);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCUIDPlayerRegister _this = (SCUIDPlayerRegister) _base;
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
          // Tags 10 and 18 are fields 1 and 2, both length-delimited. Reading through the property
          // setter marks the field present, and if a field appears twice the last value wins.
          case 10: {
            _this.Rmid = input.ReadString();
            break;
          }
          case 18: {
            _this.AccountId = input.ReadString();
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
