/*
 * Holds one optional int32 score and converts it to and from the protocol buffers wire format; a
 * presence flag decides whether the score is written.
 */
namespace game.message {
  /// <summary>PVP score shop refresh reply.</summary>
  [global::System.Serializable]
  public class SCAskScoreShopFresh : PacketDistributed {
    public const int nScoreFieldNumber = 1;
    private bool hasNScore;
    private int nScore_;
    public bool HasNScore {
      get {
        return hasNScore;
      }
    }
    public int NScore {
      get {
        return nScore_;
      }
      set {
        SetNScore(value);
      }
    }
    /// <summary>
    /// Marks the score present and sets the cached size to -1 so the next SerializedSize recomputes
    /// it. Setting 0 still counts as present, and the 0 is written.
    /// </summary>
    public void SetNScore(int value) {
      hasNScore = true;
      nScore_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasNScore) {
        // The score costs one tag byte plus its varint. For example, 250 takes 1 + 2 = 3 bytes,
        // and any negative score takes 1 + 10 = 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, NScore);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasNScore) {
        output.WriteInt32(1, NScore);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCAskScoreShopFresh _this = (SCAskScoreShopFresh) _base;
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
          // Tag 8 is field 1 with varint wire type (1 << 3 | 0).
          case 8: {
            _this.NScore = input.ReadInt32();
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
