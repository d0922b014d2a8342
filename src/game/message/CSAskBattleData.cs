/*
 * Serializes a round number and a dungeon id as single int32 fields, plus a repeated int32 list of
 * card states. The scalars go through setters that mark presence and clear the cached size. List
 * entries go through AddCardState, because the public list is read-only. SerializedSize and
 * WriteTo both walk the list in insertion order. MergeFrom appends each state it reads, so merging
 * into a message that already has states extends the list instead of replacing it.
 */
namespace game.message {
  /// <summary>AskBattleData request: the round asked for, the dungeon, and the state of each own slot (0 alive, 1 dead).</summary>
  [global::System.Serializable]
  public class CSAskBattleData : PacketDistributed {
    public const int roundFieldNumber = 1;
    private bool hasRound;
    private int round_;
    public bool HasRound {
      get {
        return hasRound;
      }
    }
    public int Round {
      get {
        return round_;
      }
      set {
        SetRound(value);
      }
    }
    public void SetRound(int value) {
      hasRound = true;
      round_ = value;
      memoizedSerializedSize = -1;
    }

    public const int dungeonIdFieldNumber = 2;
    private bool hasDungeonId;
    private int dungeonId_;
    public bool HasDungeonId {
      get {
        return hasDungeonId;
      }
    }
    public int DungeonId {
      get {
        return dungeonId_;
      }
      set {
        SetDungeonId(value);
      }
    }
    public void SetDungeonId(int value) {
      hasDungeonId = true;
      dungeonId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardStateFieldNumber = 3;
    /// <summary>
    /// Backing store for field 3; callers see it only through the read-only wrapper that
    /// cardStateList returns.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<int> cardState_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    public global::System.Collections.Generic.IList<int> cardStateList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(cardState_);
      }
    }
    public void AddCardState(int value) {
      cardState_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasRound) {
        // A negative round would take ten value bytes, because int32 varints sign-extend to 64
        // bits.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Round);
      }
      if (HasDungeonId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, DungeonId);
      }
      { int dataSize = 0;
        foreach (int element in cardStateList) {
          dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        // Each element carries its own one-byte tag, since field 3 fits in one byte. So three
        // states [0, 1, 0] take 3 value bytes + 3 tag bytes = 6 bytes.
        size += 1 * cardState_.Count;
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasRound) {
        output.WriteInt32(1, Round);
      }
      if (HasDungeonId) {
        output.WriteInt32(2, DungeonId);
      }
      // An empty list writes nothing, and IsInitialized does not require any card states.
      if (cardState_.Count > 0) {
        foreach (int element in cardStateList) {
          output.WriteInt32(3, element);
        }
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSAskBattleData _this = (CSAskBattleData) _base;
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
            _this.Round = input.ReadInt32();
            break;
          }
          case 16: {
            _this.DungeonId = input.ReadInt32();
            break;
          }
          // Tag 24 is field 3 as a single varint ((3 << 3) | 0), and it arrives once per element.
          case 24: {
            _this.AddCardState(input.ReadInt32());
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasRound) return false;
      if (!hasDungeonId) return false;
      return true;
    }
  }
}
