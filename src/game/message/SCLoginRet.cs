/*
 * Holds the login reply of the older flow as eight optional scalar and string fields, and converts
 * it to and from the protobuf wire format. Each setter flags its field as present and clears the
 * cached size. SerializedSize adds up only the flagged fields and caches the sum, and WriteTo
 * writes them in field-number order. MergeFrom reads tags until end of input, and the last value
 * wins for each field. No field is required, so IsInitialized is always true.
 */
namespace game.message {
  /// <summary>Login reply of the older login flow; Type is set only for a pass-account reply.</summary>
  [global::System.Serializable]
  public class SCLoginRet : PacketDistributed {
    /// <summary>
    /// SerializedSize, WriteTo and MergeFrom use the literal field number or its tag, not this
    /// constant, so renumbering a field means changing all of them together.
    /// </summary>
    public const int accountIdFieldNumber = 1;
    private bool hasAccountId;
    private long accountId_;
    public bool HasAccountId {
      get {
        return hasAccountId;
      }
    }
    public long AccountId {
      get {
        return accountId_;
      }
      set {
        SetAccountId(value);
      }
    }
    public void SetAccountId(long value) {
      hasAccountId = true;
      accountId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int uidFieldNumber = 2;
    private bool hasUid;
    /// <summary>
    /// Starts empty so Uid is never null before a set; only HasUid decides whether it is written.
    /// </summary>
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
    /// <summary>
    /// Expects a non-null string, because once the field is present ComputeStringSize and
    /// WriteString measure and encode it.
    /// </summary>
    public void SetUid(string value) {
      hasUid = true;
      uid_ = value;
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

    public const int retCodeFieldNumber = 4;
    private bool hasRetCode;
    private int retCode_;
    public bool HasRetCode {
      get {
        return hasRetCode;
      }
    }
    public int RetCode {
      get {
        return retCode_;
      }
      set {
        SetRetCode(value);
      }
    }
    public void SetRetCode(int value) {
      hasRetCode = true;
      retCode_ = value;
      memoizedSerializedSize = -1;
    }

    public const int stateFieldNumber = 5;
    private bool hasState;
    private int state_;
    public bool HasState {
      get {
        return hasState;
      }
    }
    public int State {
      get {
        return state_;
      }
      set {
        SetState(value);
      }
    }
    public void SetState(int value) {
      hasState = true;
      state_ = value;
      memoizedSerializedSize = -1;
    }

    public const int usernameFieldNumber = 6;
    private bool hasUsername;
    private string username_ = string.Empty;
    public bool HasUsername {
      get {
        return hasUsername;
      }
    }
    public string Username {
      get {
        return username_;
      }
      set {
        SetUsername(value);
      }
    }
    public void SetUsername(string value) {
      hasUsername = true;
      username_ = value;
      memoizedSerializedSize = -1;
    }

    public const int rmidFieldNumber = 7;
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

    public const int guide_finished_stepFieldNumber = 8;
    private bool hasGuide_finished_step;
    private int guide_finished_step_;
    public bool HasGuide_finished_step {
      get {
        return hasGuide_finished_step;
      }
    }
    public int Guide_finished_step {
      get {
        return guide_finished_step_;
      }
      set {
        SetGuide_finished_step(value);
      }
    }
    public void SetGuide_finished_step(int value) {
      hasGuide_finished_step = true;
      guide_finished_step_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached byte count, -1 until computed; each setter resets it so the next call recounts.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasAccountId) {
        // An int64 is written as a varint after a one-byte tag: AccountId 1 costs 1 + 1 = 2 bytes,
        // 300 costs 1 + 2 = 3, and any negative value costs 1 + 10 = 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, AccountId);
      }
      if (HasUid) {
        // Tag, varint length of the UTF-8 bytes, then the bytes themselves: "abc" costs 1 + 1 + 3
        // = 5.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Uid);
      }
      if (HasType) {
        // Negative int32 values are sign-extended, so a negative Type takes 10 varint bytes plus
        // the tag.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Type);
      }
      if (HasRetCode) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, RetCode);
      }
      if (HasState) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, State);
      }
      if (HasUsername) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(6, Username);
      }
      if (HasRmid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(7, Rmid);
      }
      if (HasGuide_finished_step) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, Guide_finished_step);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Computes and caches the size before any field is written.
      int size = SerializedSize();
      if (HasAccountId) {
        output.WriteInt64(1, AccountId);
      }
      if (HasUid) {
        output.WriteString(2, Uid);
      }
      if (HasType) {
        output.WriteInt32(3, Type);
      }
      if (HasRetCode) {
        output.WriteInt32(4, RetCode);
      }
      if (HasState) {
        output.WriteInt32(5, State);
      }
      if (HasUsername) {
        output.WriteString(6, Username);
      }
      if (HasRmid) {
        output.WriteString(7, Rmid);
      }
      if (HasGuide_finished_step) {
        output.WriteInt32(8, Guide_finished_step);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      // The cast throws if _base is not an SCLoginRet; the caller supplies the instance to fill.
      SCLoginRet _this = (SCLoginRet) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          // ReadTag yields 0 at end of input; the loop ends there and returns the instance it was
          // given.
          case 0: {
            return _this;
          }
          // Unknown tags are skipped according to their wire type, so an unexpected field does not
          // stop the read.
          default: {
            input.SkipField();
            break;
          }
          // Each case matches field << 3 | wire type: 8 is field 1 varint, 18 is field 2
          // length-delimited, 24, 32 and 40 are fields 3 to 5 varint, 50 and 58 are fields 6 and 7
          // strings, and 64 is field 8 varint.
          case 8: {
            // Assigning through the property sets the presence flag; a field seen twice keeps the
            // later value.
            _this.AccountId = input.ReadInt64();
            break;
          }
          case 18: {
            _this.Uid = input.ReadString();
            break;
          }
          case 24: {
            _this.Type = input.ReadInt32();
            break;
          }
          case 32: {
            _this.RetCode = input.ReadInt32();
            break;
          }
          case 40: {
            _this.State = input.ReadInt32();
            break;
          }
          case 50: {
            _this.Username = input.ReadString();
            break;
          }
          case 58: {
            _this.Rmid = input.ReadString();
            break;
          }
          case 64: {
            _this.Guide_finished_step = input.ReadInt32();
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
