/*
 * Carries one optional 64-bit friend id as a protocol buffer message: setting it marks it present
 * and clears the cached size, SerializedSize and WriteTo emit it as field 1 only when it is
 * present, and MergeFrom reads it back from a coded stream.
 */
namespace game.message {
  /// <summary>Friend deletion reply.</summary>
  [global::System.Serializable]
  public class SCDeleteFriend : PacketDistributed {
    public const int friend_guidFieldNumber = 1;
    private bool hasFriend_guid;
    private long friend_guid_;
    public bool HasFriend_guid {
      get {
        return hasFriend_guid;
      }
    }
    public long Friend_guid {
      get {
        return friend_guid_;
      }
      set {
        SetFriend_guid(value);
      }
    }
    public void SetFriend_guid(long value) {
      hasFriend_guid = true;
      friend_guid_ = value;
      // -1 marks the cached size as stale, so the next SerializedSize call recomputes it.
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasFriend_guid) {
        // Tag byte plus varint: a guid of 100 takes 1 + 1 = 2 bytes, while a negative guid takes 1
        // + 10 = 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, Friend_guid);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasFriend_guid) {
        output.WriteInt64(1, Friend_guid);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCDeleteFriend _this = (SCDeleteFriend) _base;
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
          // Tag 8 is field 1 with varint wire type (1 << 3 | 0); field 1 sent with any other wire
          // type falls to default and is skipped.
          case 8: {
            _this.Friend_guid = input.ReadInt64();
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
