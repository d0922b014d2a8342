/*
 * Represents a friend-request answer reply that has no fields, so it sizes to zero bytes and
 * writes none. MergeFrom only skips whatever fields arrive until end of input and returns the
 * instance passed in.
 */
namespace game.message {
  /// <summary>Friend request answer reply; it carries nothing.</summary>
  [global::System.Serializable]
  public class SCMailFriend : PacketDistributed {
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCMailFriend _this = (SCMailFriend) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            // A reply that carries fields is still accepted; each one is discarded by its wire
            // type.
            input.SkipField();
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
