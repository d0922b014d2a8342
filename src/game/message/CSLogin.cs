/*
 * Carries AccountId (field 1), Rmid (field 2) and Type (field 3) as a protocol buffer message,
 * each with a presence flag. Here AccountId and Rmid use field numbers 1 and 2, whereas
 * CSFirstLogin carries them as fields 4 and 3, so the two messages cannot be decoded as each
 * other. Setters invalidate the cached size that SerializedSize computes and WriteTo relies on.
 * MergeFrom decodes tags 10, 18 and 24, and IsInitialized requires all three fields.
 */
namespace game.message {
  /// <summary>Login request of the older login flow.</summary>
  [global::System.Serializable]
  public class CSLogin : PacketDistributed {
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

    public const int rmidFieldNumber = 2;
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

    public const int typeFieldNumber = 3;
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
    /// Shared by all three setters: any of them resets it to -1, and the next SerializedSize call
    /// recomputes it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      // Worked example: AccountId = "7" (1 + 1 + 1 = 3), Rmid = "ab" (1 + 1 + 2 = 4) and Type = 2
      // (1 + 1 = 2) give a total of 9.
      size = 0;
      if (HasAccountId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, AccountId);
      }
      if (HasRmid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Rmid);
      }
      if (HasType) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Type);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      // Written in field-number order. A field whose setter was never called is left out of the
      // output.
      if (HasAccountId) {
        output.WriteString(1, AccountId);
      }
      if (HasRmid) {
        output.WriteString(2, Rmid);
      }
      if (HasType) {
        output.WriteInt32(3, Type);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSLogin _this = (CSLogin) _base;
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
          // 10 and 18 are fields 1 and 2 with the length-delimited wire type. 24 is field 3 as a
          // varint (3 << 3 | 0).
          case 10: {
            _this.AccountId = input.ReadString();
            break;
          }
          case 18: {
            _this.Rmid = input.ReadString();
            break;
          }
          case 24: {
            _this.Type = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Checks only the presence flags. Empty strings or a zero Type still pass once set.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasAccountId) return false;
      if (!hasRmid) return false;
      if (!hasType) return false;
      return true;
    }
  }
}
