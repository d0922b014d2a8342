/*
 * Carries a bind-account reply: a required result code and an optional uid string, encoded as
 * protocol-buffer fields 1 and 2. Setters mark presence and clear the cached size that
 * SerializedSize fills. MergeFrom reads tags back through the same setters.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCBindAccount : PacketDistributed {
    public const int retCodeFieldNumber = 1;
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

    public const int uidFieldNumber = 2;
    private bool hasUid;
    /// <summary>
    /// Starts as string.Empty with hasUid false. HasUid, not the value, tells whether a uid was set
    /// or decoded.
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
    public void SetUid(string value) {
      hasUid = true;
      uid_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Only fields with their flag set are counted. Example: RetCode 0 and a two-character ASCII
    /// Uid give 2 bytes for field 1, plus 1 tag, 1 length and 2 data bytes for field 2, 6 in total.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasRetCode) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, RetCode);
      }
      if (HasUid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Uid);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasRetCode) {
        output.WriteInt32(1, RetCode);
      }
      if (HasUid) {
        output.WriteString(2, Uid);
      }
    }

    /// <summary>
    /// Tag 18 is field 2 length-delimited. Unrecognised tags fall to default, which
    /// skips their value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCBindAccount _this = (SCBindAccount) _base;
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
          case 8: {
            _this.RetCode = input.ReadInt32();
            break;
          }
          case 18: {
            _this.Uid = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Requires the result code only, so a reply without a uid still passes.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasRetCode) return false;
      return true;
    }
  }
}
