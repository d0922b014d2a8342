/*
 * Carries one string field, Rmid (field 1), as a protocol buffer message with a presence flag and
 * a cached encoded size. SetRmid raises the flag and clears the cache. SerializedSize and WriteTo
 * include Rmid only when present, and MergeFrom reads it from tag 10. IsInitialized requires that
 * Rmid was set.
 */
namespace game.message {
  /// <summary>quickLogin request.</summary>
  [global::System.Serializable]
  public class CSQuickLogin : PacketDistributed {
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

    /// <summary>
    /// -1 stands for a size not yet computed. SetRmid restores -1 after each change.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasRmid) {
        // Rmid = "abc" adds 1 tag byte + 1 length byte + 3 bytes = 5.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Rmid);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasRmid) {
        output.WriteString(1, Rmid);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSQuickLogin _this = (CSQuickLogin) _base;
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
          // Tag 10 is field 1 with the length-delimited wire type. Other tags are skipped.
          case 10: {
            _this.Rmid = input.ReadString();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasRmid) return false;
      return true;
    }
  }
}
