/*
 * Carries one int32 field, Step (field 1), as a protocol buffer message with a presence flag and a
 * cached encoded size. SetStep raises the flag and clears the cache. SerializedSize and WriteTo
 * cover the field only when it is present, and MergeFrom reads it from tag 8. IsInitialized
 * demands that Step has been set; a value of 0 counts once set.
 */
namespace game.message {
  /// <summary>guideFinishStep request: the finished guide step.</summary>
  [global::System.Serializable]
  public class CSGuideFinishStep : PacketDistributed {
    public const int stepFieldNumber = 1;
    private bool hasStep;
    private int step_;
    public bool HasStep {
      get {
        return hasStep;
      }
    }
    public int Step {
      get {
        return step_;
      }
      set {
        SetStep(value);
      }
    }
    public void SetStep(int value) {
      hasStep = true;
      step_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 marks the cached size as stale. SetStep restores that marker on every call.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasStep) {
        // Step = 3 costs 1 tag byte + 1 varint byte = 2. A negative step is sign-extended to a
        // 10-byte varint, giving 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Step);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasStep) {
        output.WriteInt32(1, Step);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSGuideFinishStep _this = (CSGuideFinishStep) _base;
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
          // Tag 8 is field 1 with wire type 0 (varint), that is 1 << 3 | 0.
          case 8: {
            _this.Step = input.ReadInt32();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasStep) return false;
      return true;
    }
  }
}
