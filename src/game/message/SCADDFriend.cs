/*
 * Holds one optional integer, State, as protobuf field 1. SetState marks it present and clears the
 * cached size, and only a present State is counted and written.
 */
namespace game.message {
  /// <summary>Friend request reply.</summary>
  [global::System.Serializable]
  public class SCADDFriend : PacketDistributed {
    public const int stateFieldNumber = 1;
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

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasState) {
        // The size is 1 tag byte plus the varint: State 1 gives 2 bytes, State 300 gives 3 and a
        // negative State gives 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, State);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasState) {
        output.WriteInt32(1, State);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCADDFriend _this = (SCADDFriend) _base;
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
          // Tag 8 is field 1 with wire type 0, a varint. Later occurrences overwrite earlier ones.
          case 8: {
            _this.State = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// No field is required, so any instance, even an empty one, counts as complete.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
  }
}
