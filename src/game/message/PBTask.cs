/*
 * Carries three integer task fields and encodes or decodes them with protocol buffers. The setters
 * mark a field present and reset the cached size. SerializedSize sums the present fields, WriteTo
 * writes them in field order, and MergeFrom routes each decoded tag back through the setters.
 */
namespace game.message {
  /// <summary>One task: its template, progress and state.</summary>
  [global::System.Serializable]
  public class PBTask : PacketDistributed {
    public const int templet_idFieldNumber = 1;
    private bool hasTemplet_id;
    private int templet_id_;
    public bool HasTemplet_id {
      get {
        return hasTemplet_id;
      }
    }
    public int Templet_id {
      get {
        return templet_id_;
      }
      set {
        SetTemplet_id(value);
      }
    }
    public void SetTemplet_id(int value) {
      hasTemplet_id = true;
      templet_id_ = value;
      memoizedSerializedSize = -1;
    }

    public const int processFieldNumber = 2;
    private bool hasProcess;
    private int process_;
    public bool HasProcess {
      get {
        return hasProcess;
      }
    }
    public int Process {
      get {
        return process_;
      }
      set {
        SetProcess(value);
      }
    }
    public void SetProcess(int value) {
      hasProcess = true;
      process_ = value;
      memoizedSerializedSize = -1;
    }

    public const int stateFieldNumber = 3;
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
    /// <summary>
    /// Example: with Templet_id 1001, Process 3 and State 1 all set, the total is (1+2) + (1+1) +
    /// (1+1) = 7 bytes, because 1001 needs two varint bytes.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasTemplet_id) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Templet_id);
      }
      if (HasProcess) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Process);
      }
      if (HasState) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, State);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Fills the size cache first. The three presence checks below must match those in
      // SerializedSize.
      int size = SerializedSize();
      if (HasTemplet_id) {
        output.WriteInt32(1, Templet_id);
      }
      if (HasProcess) {
        output.WriteInt32(2, Process);
      }
      if (HasState) {
        output.WriteInt32(3, State);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PBTask _this = (PBTask) _base;
      while (true) {
        // Tags 8, 16 and 24 are fields 1, 2 and 3 with varint wire type 0. Any other tag is
        // skipped, and 0 ends the read.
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
            _this.Templet_id = input.ReadInt32();
            break;
          }
          case 16: {
            _this.Process = input.ReadInt32();
            break;
          }
          case 24: {
            // A repeated State in the input overwrites the earlier one, and the field counts as
            // present even when the value read is 0.
            _this.State = input.ReadInt32();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // No field is checked here, so a task with nothing set still passes.
      return true;
    }
  }
}
