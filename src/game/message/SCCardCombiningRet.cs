/*
 * Carries the reply to a card combine request: a result code, plus the player's base and bag data
 * as nested messages in fields 2 and 3. Setters mark presence and clear the cached size.
 * SerializedSize and WriteTo always include both nested messages, using the empty instances
 * created at construction when none was set. MergeFrom replaces each nested object whole when its
 * tag arrives, and IsInitialized needs only the result code.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCCardCombiningRet : PacketDistributed {
    public const int combine_resultFieldNumber = 1;
    private bool hasCombine_result;
    private int combine_result_;
    public bool HasCombine_result {
      get {
        return hasCombine_result;
      }
    }
    public int Combine_result {
      get {
        return combine_result_;
      }
      set {
        SetCombine_result(value);
      }
    }
    public void SetCombine_result(int value) {
      hasCombine_result = true;
      combine_result_ = value;
      memoizedSerializedSize = -1;
    }

    public const int baseDataFieldNumber = 2;
    private bool hasBaseData;
    /// <summary>
    /// Created up front so the nested data is never null when counting or writing. hasBaseData
    /// stays false until a setter or a decoded tag 18 runs.
    /// </summary>
    private global::game.message.PBUserBaseData baseData_ = new global::game.message.PBUserBaseData();
    public bool HasBaseData {
      get {
        return hasBaseData;
      }
    }
    /// <summary>
    /// Changing the returned instance in place leaves this object's cached size as it was. Assign
    /// through SetBaseData to have it recomputed.
    /// </summary>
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

    public const int bagDataFieldNumber = 3;
    private bool hasBagData;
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
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasCombine_result) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Combine_result);
      }
      // Counted without checking HasBaseData, matching WriteTo. The length varint grows with the
      // body: 127 bytes still take a one-byte prefix, while 128 take two.
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BaseData.SerializedSize()) + BaseData.SerializedSize();
      size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      memoizedSerializedSize = size;
      return size;
    }
    /// <summary>
    /// The two nested messages follow field 1 in number order. Each length prefix comes from the
    /// same SerializedSize value that the size count used.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasCombine_result) {
        output.WriteInt32(1, Combine_result);
      }
      output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
      output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
    }

    /// <summary>
    /// Field numbers here differ from SCBattleReward: base data is tag 18 (field 2) and bag data is
    /// tag 26 (field 3). Unknown tags fall to default, which skips their value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCCardCombiningRet _this = (SCCardCombiningRet) _base;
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
            _this.Combine_result = input.ReadInt32();
            break;
          }
          case 18: {
            // A new instance is filled and then assigned, so a second tag 18 replaces the first
            // instead of merging into it.
            global::game.message.PBUserBaseData subBuilder = new global::game.message.PBUserBaseData();
            input.ReadMessage(subBuilder);
            _this.BaseData = subBuilder;
            break;
          }
          case 26: {
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// The result code is required; nested data is validated only when its flag is set.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasCombine_result) return false;
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
