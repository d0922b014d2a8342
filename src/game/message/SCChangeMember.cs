/*
 * Carries the reply to a member change: an int outcome in field 1 and the player's bag data as
 * nested field 2. Setters mark presence and clear the cached size. SerializedSize and WriteTo
 * always include the bag, using the empty instance from construction when none was set, and
 * MergeFrom replaces the bag whole on tag 18.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCChangeMember : PacketDistributed {
    public const int issuccessFieldNumber = 1;
    private bool hasIssuccess;
    private int issuccess_;
    public bool HasIssuccess {
      get {
        return hasIssuccess;
      }
    }
    public int Issuccess {
      get {
        return issuccess_;
      }
      set {
        SetIssuccess(value);
      }
    }
    /// <summary>
    /// Takes an int, not a bool. Any value, including 0, marks the field present, and it then gets
    /// written.
    /// </summary>
    public void SetIssuccess(int value) {
      hasIssuccess = true;
      issuccess_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagDataFieldNumber = 2;
    private bool hasBagData;
    /// <summary>
    /// Starts as an empty instance so writing never meets null. HasBagData stays false until the
    /// bag is assigned.
    /// </summary>
    private global::game.message.PBUserBagData bagData_ = new global::game.message.PBUserBagData();
    public bool HasBagData {
      get {
        return hasBagData;
      }
    }
    public global::game.message.PBUserBagData BagData {
      get { return bagData_; }
      set {
        SetBagData(value);
      }
    }
    public void SetBagData(global::game.message.PBUserBagData value) {
      hasBagData = true;
      bagData_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached on first call and cleared by the setters.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Example: Issuccess 1 and a 130-byte bag body give 2 + (1 tag + 2 length + 130) = 135, since
    /// 130 needs a two-byte length varint.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasIssuccess) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Issuccess);
      }
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasIssuccess) {
        output.WriteInt32(1, Issuccess);
      }
      output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
    }

    /// <summary>
    /// Tag 8 reads Issuccess and tag 18 reads the bag; others fall to default, which skips
    /// their value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCChangeMember _this = (SCChangeMember) _base;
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
          case 8: {
            _this.Issuccess = input.ReadInt32();
            break;
          }
          case 18: {
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Requires Issuccess only; bag data is checked only when its flag is set.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasIssuccess) return false;
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
