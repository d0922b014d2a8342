/*
 * Carries two int32 fields, Type (field 1) and Times (field 2), as a protocol buffer message, each
 * with its own presence flag. Either setter invalidates the cached size that SerializedSize
 * rebuilds and WriteTo reuses. MergeFrom reads tag 8 into Type and tag 16 into Times and skips any
 * other tag. IsInitialized requires both fields to have been set.
 */
namespace game.message {
  /// <summary>lotteryCard request: the lottery type and the number of draws.</summary>
  [global::System.Serializable]
  public class CSLotteryCard : PacketDistributed {
    public const int typeFieldNumber = 1;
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

    public const int timesFieldNumber = 2;
    private bool hasTimes;
    private int times_;
    public bool HasTimes {
      get {
        return hasTimes;
      }
    }
    public int Times {
      get {
        return times_;
      }
      set {
        SetTimes(value);
      }
    }
    public void SetTimes(int value) {
      hasTimes = true;
      times_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// One cache covers both fields. SetType and SetTimes each reset it to -1.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      // Worked example: Type = 1 and Times = 10 each take 1 tag byte + 1 varint byte, for a total
      // of 4. Times = 200 needs a 2-byte varint, giving 5.
      size = 0;
      if (HasType) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Type);
      }
      if (HasTimes) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Times);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasType) {
        output.WriteInt32(1, Type);
      }
      if (HasTimes) {
        output.WriteInt32(2, Times);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSLotteryCard _this = (CSLotteryCard) _base;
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
          // 8 is field 1 and 16 is field 2, both with wire type 0 (varint).
          case 8: {
            _this.Type = input.ReadInt32();
            break;
          }
          case 16: {
            _this.Times = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Times = 0 still passes once set, because only the presence flags are checked.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasType) return false;
      if (!hasTimes) return false;
      return true;
    }
  }
}
