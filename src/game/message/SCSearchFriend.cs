/*
 * Wraps one optional friend record returned by a search and converts it to and from the protobuf
 * wire format. SetFriend_info flags the record as present and clears the cached size.
 * SerializedSize and WriteTo include the record, as a length-delimited field 1, only when it is
 * present. MergeFrom replaces it with each copy it reads until end of input.
 */
namespace game.message {
  /// <summary>Friend search result.</summary>
  [global::System.Serializable]
  public class SCSearchFriend : PacketDistributed {
    public const int friend_infoFieldNumber = 1;
    private bool hasFriend_info;
    /// <summary>
    /// An empty record keeps Friend_info non-null while unset; check HasFriend_info to tell whether
    /// the field was sent.
    /// </summary>
    private global::game.message.PBFriend friend_info_ = new global::game.message.PBFriend();
    public bool HasFriend_info {
      get {
        return hasFriend_info;
      }
    }
    public global::game.message.PBFriend Friend_info {
      get { return friend_info_; }
      set {
        SetFriend_info(value);
      }
    }
    public void SetFriend_info(global::game.message.PBFriend value) {
      hasFriend_info = true;
      friend_info_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasFriend_info) {
        // A friend record of 50 bytes costs 1 tag byte + 1 length byte + 50 = 52.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) Friend_info.SerializedSize()) + Friend_info.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasFriend_info) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) Friend_info.SerializedSize());
        Friend_info.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCSearchFriend _this = (SCSearchFriend) _base;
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
          case 10: {
            global::game.message.PBFriend subBuilder = new global::game.message.PBFriend();
            input.ReadMessage(subBuilder);
            _this.Friend_info = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// An absent record counts as complete; a present one must pass its own check.
    /// </summary>
    public override bool IsInitialized() {
      if (HasFriend_info) {
        if (!Friend_info.IsInitialized()) return false;
      }
      return true;
    }
  }
}
