/*
 * Carries one 64-bit player guid as protobuf field 1. The setter marks the field present and drops
 * the cached size. SerializedSize and WriteTo emit the field only when it is present, and
 * MergeFrom reads it back until the end of input.
 */
namespace game.message {
  /// <summary>ADDFriend request: the guid of the player to befriend.</summary>
  [global::System.Serializable]
  public class CSADDFriend : PacketDistributed {
    public const int playerGuidFieldNumber = 1;
    private bool hasPlayerGuid;
    private long playerGuid_;
    public bool HasPlayerGuid {
      get {
        return hasPlayerGuid;
      }
    }
    public long PlayerGuid {
      get {
        return playerGuid_;
      }
      set {
        SetPlayerGuid(value);
      }
    }
    public void SetPlayerGuid(long value) {
      hasPlayerGuid = true;
      playerGuid_ = value;
      // Resets the cache so the next SerializedSize recomputes; without it a changed guid would
      // still report the old length.
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasPlayerGuid) {
        // One tag byte plus a varint: a guid of 300 costs 1 + 2 = 3 bytes, while a negative guid
        // takes the full 10-byte varint.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, PlayerGuid);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasPlayerGuid) {
        output.WriteInt64(1, PlayerGuid);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSADDFriend _this = (CSADDFriend) _base;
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
          // Tag 8 is field 1 with varint wire type ((1 << 3) | 0); if the field appears twice, the
          // last value read wins.
          case 8: {
            _this.PlayerGuid = input.ReadInt64();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasPlayerGuid) return false;
      return true;
    }
  }
}
