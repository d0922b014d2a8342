/*
 * Bundles a battle record with bag and dungeon records as three optional nested protocol buffers
 * fields. They are numbered 1 to 3 and written length-delimited. Setters flag a field present and
 * clear the cached size; SerializedSize totals the present fields, and WriteTo writes each one as
 * tag, length, then body. MergeFrom parses each incoming field into a new instance that replaces
 * the old one, and IsInitialized checks each present record in turn.
 */
namespace game.message {
  /// <summary>One dungeon battle round, with the bag and dungeon data after it.</summary>
  [global::System.Serializable]
  public class SCBattleData : PacketDistributed {
    public const int battleFieldNumber = 1;
    private bool hasBattle;
    /// <summary>
    /// Defaults to an empty DataBattle, so the getter returns an instance before any set. hasBattle
    /// stays false, so nothing is written for it.
    /// </summary>
    private global::game.message.DataBattle battle_ = new global::game.message.DataBattle();
    public bool HasBattle {
      get {
        return hasBattle;
      }
    }
    public global::game.message.DataBattle Battle {
      get { return battle_; }
      set {
        SetBattle(value);
      }
    }
    /// <summary>
    /// Stores the given instance itself, so later edits to that object are seen through this
    /// message. The value must not be null: HasBattle becomes true, and SerializedSize and WriteTo
    /// then call methods on Battle.
    /// </summary>
    public void SetBattle(global::game.message.DataBattle value) {
      hasBattle = true;
      battle_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagDataFieldNumber = 2;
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

    public const int copyDataFieldNumber = 3;
    private bool hasCopyData;
    private global::game.message.PBUserCopyData copyData_ = new global::game.message.PBUserCopyData();
    public bool HasCopyData {
      get {
        return hasCopyData;
      }
    }
    public global::game.message.PBUserCopyData CopyData {
      get { return copyData_; }
      set {
        SetCopyData(value);
      }
    }
    public void SetCopyData(global::game.message.PBUserCopyData value) {
      hasCopyData = true;
      copyData_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached total in bytes, -1 when stale. Only this class's setters trigger a recount; edits
    /// inside a nested record do not.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBattle) {
        // Adds tag, length varint and body. For example, a 90-byte Battle adds 1 + 1 + 90 = 92
        // bytes, and one of 130 bytes adds 1 + 2 + 130 = 133.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) Battle.SerializedSize()) + Battle.SerializedSize();
      }
      if (HasBagData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) BagData.SerializedSize()) + BagData.SerializedSize();
      }
      if (HasCopyData) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) CopyData.SerializedSize()) + CopyData.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBattle) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        // Readers use this length to find where Battle ends, so it must match what Battle.WriteTo
        // produces next.
        output.WriteRawVarint32((uint) Battle.SerializedSize());
        Battle.WriteTo(output);
      }
      if (HasBagData) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) BagData.SerializedSize());
        BagData.WriteTo(output);
      }
      if (HasCopyData) {
        output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) CopyData.SerializedSize());
        CopyData.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCBattleData _this = (SCBattleData) _base;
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
          // Tags 10, 18 and 26 are fields 1 to 3 shifted left three bits, with wire type 2.
          case 10: {
            global::game.message.DataBattle subBuilder = new global::game.message.DataBattle();
            input.ReadMessage(subBuilder);
            // The parsed record replaces any earlier Battle outright, so a repeated field keeps
            // only the last one.
            _this.Battle = subBuilder;
            break;
          }
          case 18: {
            global::game.message.PBUserBagData subBuilder = new global::game.message.PBUserBagData();
            input.ReadMessage(subBuilder);
            _this.BagData = subBuilder;
            break;
          }
          case 26: {
            global::game.message.PBUserCopyData subBuilder = new global::game.message.PBUserCopyData();
            input.ReadMessage(subBuilder);
            _this.CopyData = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Absent records are not checked, so an empty message counts as initialized.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBattle) {
        if (!Battle.IsInitialized()) return false;
      }
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      if (HasCopyData) {
        if (!CopyData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
