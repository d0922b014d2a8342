/*
 * Carries a list of mail records plus two int flags for full boxes, and converts them to and from
 * the protobuf wire format. Mails are appended one at a time through AddPbMail, which also clears
 * the cached size. SerializedSize and WriteTo treat each mail as its own length-delimited field 1
 * entry, in list order, followed by the flags. MergeFrom appends every mail it reads, so merging
 * into a filled instance adds to its list.
 */
namespace game.message {
  /// <summary>The player's mails and whether the mail boxes are full.</summary>
  [global::System.Serializable]
  public class SCMailList : PacketDistributed {
    public const int pbMailFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PBMail> pbMail_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PBMail>();
    /// <summary>
    /// Returns a read-only view, so additions have to go through AddPbMail, which also resets the
    /// size cache.
    /// </summary>
    public global::System.Collections.Generic.IList<global::game.message.PBMail> pbMailList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.PBMail>(pbMail_);
      }
    }
    public int pbMailCount {
      get { return pbMail_.Count; }
    }
    /// <summary>
    /// The index must lie in 0 to pbMailCount - 1, or the list indexer throws.
    /// </summary>
    public global::game.message.PBMail GetPbMail(int index) {
      return pbMail_[index];
    }
    public void AddPbMail(global::game.message.PBMail value) {
      pbMail_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int isfullFieldNumber = 2;
    private bool hasIsfull;
    private int isfull_;
    public bool HasIsfull {
      get {
        return hasIsfull;
      }
    }
    public int Isfull {
      get {
        return isfull_;
      }
      set {
        SetIsfull(value);
      }
    }
    public void SetIsfull(int value) {
      hasIsfull = true;
      isfull_ = value;
      memoizedSerializedSize = -1;
    }

    public const int friendIsfullFieldNumber = 3;
    private bool hasFriendIsfull;
    private int friendIsfull_;
    public bool HasFriendIsfull {
      get {
        return hasFriendIsfull;
      }
    }
    public int FriendIsfull {
      get {
        return friendIsfull_;
      }
      set {
        SetFriendIsfull(value);
      }
    }
    public void SetFriendIsfull(int value) {
      hasFriendIsfull = true;
      friendIsfull_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      foreach (global::game.message.PBMail element in pbMailList) {
        // One tag byte, a length varint and the payload per mail: two mails of 20 and 200 bytes
        // cost (1 + 1 + 20) + (1 + 2 + 200) = 225.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      if (HasIsfull) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Isfull);
      }
      if (HasFriendIsfull) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, FriendIsfull);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      // Not packed: each mail gets its own tag and length, matching the per-element count in
      // SerializedSize.
      foreach (global::game.message.PBMail element in pbMailList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      if (HasIsfull) {
        output.WriteInt32(2, Isfull);
      }
      if (HasFriendIsfull) {
        output.WriteInt32(3, FriendIsfull);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCMailList _this = (SCMailList) _base;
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
          // Tag 10 is field 1 length-delimited; each occurrence adds a new mail rather than
          // replacing the list.
          case 10: {
            global::game.message.PBMail subBuilder = new global::game.message.PBMail();
            input.ReadMessage(subBuilder);
            _this.AddPbMail(subBuilder);
            break;
          }
          // Tags 16 and 24 are fields 2 and 3 as varints; a repeated flag keeps its last value.
          case 16: {
            _this.Isfull = input.ReadInt32();
            break;
          }
          case 24: {
            _this.FriendIsfull = input.ReadInt32();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // Incomplete as soon as any mail reports itself incomplete; an empty list passes.
      foreach (global::game.message.PBMail element in pbMailList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
