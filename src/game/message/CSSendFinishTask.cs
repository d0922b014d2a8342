/*
 * Carries one int32 field, Templet_id (field 1), as a protocol buffer message with a presence flag
 * and a cached encoded size. SetTemplet_id raises the flag and clears the cache. SerializedSize
 * and WriteTo include the field only when present, and MergeFrom reads it from tag 8.
 * IsInitialized is false until Templet_id has been set; a value of 0 counts once set.
 */
namespace game.message {
  /// <summary>sendFinishTask request: the task template.</summary>
  [global::System.Serializable]
  public class CSSendFinishTask : PacketDistributed {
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

    /// <summary>
    /// -1 marks the size as not computed. SetTemplet_id resets it after every change.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasTemplet_id) {
        // Templet_id = 1001 needs a 2-byte varint, so the field costs 1 + 2 = 3 bytes. A negative
        // id costs 1 + 10 = 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Templet_id);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasTemplet_id) {
        output.WriteInt32(1, Templet_id);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSSendFinishTask _this = (CSSendFinishTask) _base;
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
          // Tag 8 is field 1 with wire type 0 (varint).
          case 8: {
            _this.Templet_id = input.ReadInt32();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasTemplet_id) return false;
      return true;
    }
  }
}
