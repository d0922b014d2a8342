/*
 * Carries the reply to a card evolve request: a result code, then bag data in field 2 and base
 * data in field 3, the reverse numbering of the combine and strengthen replies. Setters mark
 * presence and clear the cached size. SerializedSize and WriteTo always include both nested
 * messages in field order, and MergeFrom builds each nested message fresh from its tag. If the
 * numbering changed on only one side, bag bytes would be decoded as base data.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCCardEvolveRet : PacketDistributed {
    public const int evolve_resultFieldNumber = 1;
    private bool hasEvolve_result;
    private int evolve_result_;
    public bool HasEvolve_result {
      get {
        return hasEvolve_result;
      }
    }
    public int Evolve_result {
      get {
        return evolve_result_;
      }
      set {
        SetEvolve_result(value);
      }
    }
    public void SetEvolve_result(int value) {
      hasEvolve_result = true;
      evolve_result_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagDataFieldNumber = 2;
    private bool hasBagData;
    /// <summary>
    /// Starts as an empty instance so that size counting and writing can always reach it.
    /// HasBagData stays false until it is assigned.
    /// </summary>
    private global::game.message.PBUserBagData bagData_ = new global::game.message.PBUserBagData();
    public bool HasBagData {
      get {
        return hasBagData;
      }
    }
    /// <summary>
    /// Edits made through this getter do not clear the cached size here. Reassign through
    /// SetBagData to force a recount.
    /// </summary>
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

    public const int baseDataFieldNumber = 3;
    private bool hasBaseData;
    private global::game.message.PBUserBaseData baseData_ = new global::game.message.PBUserBaseData();
    public bool HasBaseData {
      get {
        return hasBaseData;
      }
    }
    public global::game.message.PBUserBaseData BaseData {
      get { return baseData_; }
      set {
        SetBaseData(value);
      }
    }
    public void SetBaseData(global::game.message.PBUserBaseData value) {
      hasBaseData = true;
      baseData_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached on first call and cleared by the setters.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasEvolve_result) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Evolve_result);
      }
      // Bag data is counted first because it is field 2, matching the write order. Both nested
      // parts count whether or not their flags are set.
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasEvolve_result) {
        output.WriteInt32(1, Evolve_result);
      }
      // Written even when HasBagData is false, so the empty default instance goes out as field 2.
      output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
      output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
    }

    /// <summary>
    /// Tag 18 reads bag data and 26 reads base data, the reverse of the other card replies. Unknown
    /// tags fall to default, which skips their value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCCardEvolveRet _this = (SCCardEvolveRet) _base;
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
            _this.Evolve_result = input.ReadInt32();
            break;
          }
          case 18: {
            // A repeated tag 18 replaces the bag data already held instead of merging into it.
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
          case 26: {
            global::game.message.PBUserBaseData subBuilder = new global::game.message.PBUserBaseData();
            input.ReadMessage(subBuilder);
            _this.BaseData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Only the result code is required; nested parts are checked only if set.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasEvolve_result) return false;
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
