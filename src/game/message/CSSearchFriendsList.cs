/*
 * Carries one int64 field, PlayerId (field 1), as a protocol buffer message. SetPlayerId raises
 * the presence flag and invalidates the cached size. SerializedSize and WriteTo encode the id as a
 * varint only when present, and MergeFrom reads it back from tag 8. IsInitialized requires that
 * the id was set, so 0 passes once assigned.
 */
namespace game.message {
  /// <summary>SearchFriendsList request: the player id searched for.</summary>
  [global::System.Serializable]
  public class CSSearchFriendsList : PacketDistributed {
    public const int playerIdFieldNumber = 1;
    private bool hasPlayerId;
    private long playerId_;
    public bool HasPlayerId {
      get {
        return hasPlayerId;
      }
    }
    public long PlayerId {
      get {
        return playerId_;
      }
      set {
        SetPlayerId(value);
      }
    }
    public void SetPlayerId(long value) {
      hasPlayerId = true;
      playerId_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 means recompute. SetPlayerId resets it to -1.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasPlayerId) {
        // The varint grows with the value: PlayerId = 1 costs 1 + 1 = 2 bytes, 300 costs 1 + 2 =
        // 3, and any negative id costs 1 + 10 = 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, PlayerId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasPlayerId) {
        output.WriteInt64(1, PlayerId);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSSearchFriendsList _this = (CSSearchFriendsList) _base;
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
          // Tag 8 is field 1 with wire type 0 (varint). The value is read as a 64-bit integer.
          case 8: {
            _this.PlayerId = input.ReadInt64();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasPlayerId) return false;
      return true;
    }
  }
}
