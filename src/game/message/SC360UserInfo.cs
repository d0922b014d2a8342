/*
 * Holds three optional fields: the strings Uid and NickName as fields 1 and 2, and the integer
 * IsOk as field 3. Each field has a flag, set by its setter, that decides whether the field is
 * counted and written. Setters clear the cached size, and SerializedSize and WriteTo walk the
 * fields in number order. MergeFrom overwrites each field as its tag arrives and ignores unknown
 * ones.
 */
namespace game.message {
  /// <summary>360 user info reply; IsOk 1 is success.</summary>
  [global::System.Serializable]
  public class SC360UserInfo : PacketDistributed {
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

    public const int nickNameFieldNumber = 2;
    private bool hasNickName;
    private string nickName_ = string.Empty;
    public bool HasNickName {
      get {
        return hasNickName;
      }
    }
    public string NickName {
      get {
        return nickName_;
      }
      set {
        SetNickName(value);
      }
    }
    public void SetNickName(string value) {
      hasNickName = true;
      nickName_ = value;
      memoizedSerializedSize = -1;
    }

    public const int isOkFieldNumber = 3;
    /// <summary>
    /// The setter sets this even for 0, so SetIsOk(0) still puts field 3 on the wire. A field that
    /// was never set is left out and reads as 0.
    /// </summary>
    private bool hasIsOk;
    private int isOk_;
    public bool HasIsOk {
      get {
        return hasIsOk;
      }
    }
    public int IsOk {
      get {
        return isOk_;
      }
      set {
        SetIsOk(value);
      }
    }
    public void SetIsOk(int value) {
      hasIsOk = true;
      isOk_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 marks the size as not yet computed, and each setter resets it to -1.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasUid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Uid);
      }
      if (HasNickName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, NickName);
      }
      if (HasIsOk) {
        // An int32 is a varint after a 1-byte tag: IsOk = 1 gives 1 + 1 = 2 bytes, while any
        // negative value takes a 10-byte varint.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, IsOk);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasUid) {
        output.WriteString(1, Uid);
      }
      if (HasNickName) {
        output.WriteString(2, NickName);
      }
      if (HasIsOk) {
        output.WriteInt32(3, IsOk);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC360UserInfo _this = (SC360UserInfo) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          // Fields this class does not know are skipped, so data carrying extra fields stays
          // readable.
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            _this.Uid = input.ReadString();
            break;
          }
          case 18: {
            _this.NickName = input.ReadString();
            break;
          }
          // Tag 24 is field 3 with wire type 0, a varint: 3*8+0.
          case 24: {
            _this.IsOk = input.ReadInt32();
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
