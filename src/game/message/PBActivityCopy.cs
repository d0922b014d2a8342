/*
 * Describes an activity dungeon group with protocol buffer encoding: an id, two int32 time values
 * and a repeated list of MissionInfo messages. Scalar setters set presence flags and clear the
 * cached size, and AddDungeon appends to the list and clears it too. SerializedSize and WriteTo
 * handle the three scalars first, then each dungeon as a field-4 length-delimited record in list
 * order. MergeFrom fills the object passed as _base and appends dungeons as they arrive.
 * IsInitialized is true only when every listed dungeon reports itself initialized.
 */
namespace game.message {
  /// <summary>One activity dungeon chapter: its id, open and close times and its dungeons.</summary>
  [global::System.Serializable]
  public class PBActivityCopy : PacketDistributed {
    public const int dungeonCollectionIdFieldNumber = 1;
    private bool hasDungeonCollectionId;
    private int dungeonCollectionId_;
    public bool HasDungeonCollectionId {
      get {
        return hasDungeonCollectionId;
      }
    }
    public int DungeonCollectionId {
      get {
        return dungeonCollectionId_;
      }
      set {
        SetDungeonCollectionId(value);
      }
    }
    public void SetDungeonCollectionId(int value) {
      hasDungeonCollectionId = true;
      dungeonCollectionId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int startTimeFieldNumber = 2;
    private bool hasStartTime;
    /// <summary>
    /// The times are stored as int32 varints. A value that needs all 31 bits takes five varint
    /// bytes plus its tag, and a negative one takes ten.
    /// </summary>
    private int startTime_;
    public bool HasStartTime {
      get {
        return hasStartTime;
      }
    }
    public int StartTime {
      get {
        return startTime_;
      }
      set {
        SetStartTime(value);
      }
    }
    public void SetStartTime(int value) {
      hasStartTime = true;
      startTime_ = value;
      memoizedSerializedSize = -1;
    }

    public const int closeTimeFieldNumber = 3;
    private bool hasCloseTime;
    private int closeTime_;
    public bool HasCloseTime {
      get {
        return hasCloseTime;
      }
    }
    public int CloseTime {
      get {
        return closeTime_;
      }
      set {
        SetCloseTime(value);
      }
    }
    public void SetCloseTime(int value) {
      hasCloseTime = true;
      closeTime_ = value;
      memoizedSerializedSize = -1;
    }

    public const int dungeonFieldNumber = 4;
    /// <summary>
    /// Dungeons are kept in arrival order. dungeonList wraps them read-only, so only AddDungeon can
    /// add one and reset the size cache.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.MissionInfo> dungeon_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.MissionInfo>();
    public global::System.Collections.Generic.IList<global::game.message.MissionInfo> dungeonList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.MissionInfo>(dungeon_);
      }
    }
    public int dungeonCount {
      get { return dungeon_.Count; }
    }
    /// <summary>
    /// Index must lie in 0 to dungeonCount - 1.
    /// </summary>
    public global::game.message.MissionInfo GetDungeon(int index) {
      return dungeon_[index];
    }
    public void AddDungeon(global::game.message.MissionInfo value) {
      dungeon_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      // A cached value is reused until a setter or AddDungeon writes -1 back; an empty object
      // sizes to 0.
      if (size != -1) return size;

      size = 0;
      if (HasDungeonCollectionId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, DungeonCollectionId);
      }
      if (HasStartTime) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, StartTime);
      }
      if (HasCloseTime) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, CloseTime);
      }
      foreach (global::game.message.MissionInfo element in dungeonList) {
        // Example: dungeons of 8 and 150 bytes add 1 + 1 + 8 = 10 and 1 + 2 + 150 = 153, for 163
        // in all.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(4) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // This fills the size caches before writing. The per-dungeon length prefix below calls each
      // dungeon's SerializedSize again.
      int size = SerializedSize();
      if (HasDungeonCollectionId) {
        output.WriteInt32(1, DungeonCollectionId);
      }
      if (HasStartTime) {
        output.WriteInt32(2, StartTime);
      }
      if (HasCloseTime) {
        output.WriteInt32(3, CloseTime);
      }
      foreach (global::game.message.MissionInfo element in dungeonList) {
        output.WriteTag(4, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PBActivityCopy _this = (PBActivityCopy) _base;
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
            _this.DungeonCollectionId = input.ReadInt32();
            break;
          }
          case 16: {
            _this.StartTime = input.ReadInt32();
            break;
          }
          case 24: {
            _this.CloseTime = input.ReadInt32();
            break;
          }
          // Tag 34 is field 4 with wire type 2. Each record becomes a new MissionInfo appended to
          // the list, so merging into a filled object adds to its dungeons.
          case 34: {
            global::game.message.MissionInfo subBuilder = new global::game.message.MissionInfo();
            input.ReadMessage(subBuilder);
            _this.AddDungeon(subBuilder);
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      foreach (global::game.message.MissionInfo element in dungeonList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
