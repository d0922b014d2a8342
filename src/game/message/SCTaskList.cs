/*
 * Holds a repeated list of PBTask messages (field 1) and converts it to and from protocol buffer
 * wire format. AddPbTask appends a task and clears the cached size. SerializedSize then computes
 * and caches the byte count, and WriteTo emits each task as tag, length and body, using the same
 * per-task size. MergeFrom appends the tasks it decodes from a stream to the instance it is given,
 * until the stream ends.
 */
namespace game.message {
  /// <summary>The player's tasks.</summary>
  [global::System.Serializable]
  public class SCTaskList : PacketDistributed {
    public const int pbTaskFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PBTask> pbTask_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PBTask>();
    public global::System.Collections.Generic.IList<global::game.message.PBTask> pbTaskList {
      get {
        // Callers get a read-only view, so every change has to go through AddPbTask, which also
        // resets the size cache.
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.PBTask>(pbTask_);
      }
    }
    public int pbTaskCount {
      get { return pbTask_.Count; }
    }
    public global::game.message.PBTask GetPbTask(int index) {
      return pbTask_[index];
    }
    public void AddPbTask(global::game.message.PBTask value) {
      pbTask_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      foreach (global::game.message.PBTask element in pbTaskList) {
        // Each task costs a one-byte tag (field 1), a varint length and the task's own bytes; a
        // 200-byte task adds 1 + 2 + 200 = 203, since 200 needs two varint bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (global::game.message.PBTask element in pbTaskList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCTaskList _this = (SCTaskList) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          // ReadTag gives 0 at the end of the input, which ends the loop and returns the filled
          // message.
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          // Tag 10 is field 1 with wire type 2 (length-delimited), (1 << 3) | 2; each occurrence
          // appends one more task.
          case 10: {
            global::game.message.PBTask subBuilder = new global::game.message.PBTask();
            input.ReadMessage(subBuilder);
            _this.AddPbTask(subBuilder);
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // A single uninitialized task makes the whole list count as uninitialized.
      foreach (global::game.message.PBTask element in pbTaskList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
