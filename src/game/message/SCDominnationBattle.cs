/*
 * Holds three optional 32-bit integers (fields 1 to 3) and one optional nested DataBattle message
 * (field 4) in protocol buffer form. Setters raise a presence flag and reset the cached size.
 * SerializedSize and WriteTo handle the integers as tag plus varint and the nested message as tag,
 * length varint and body, and MergeFrom rebuilds them from a coded stream until it ends.
 * IsInitialized defers to the nested message when one is present.
 */
namespace game.message {
  /// <summary>One domination battle with the stars and count after it.</summary>
  [global::System.Serializable]
  public class SCDominnationBattle : PacketDistributed {
    public const int godStarFieldNumber = 1;
    private bool hasGodStar;
    private int godStar_;
    public bool HasGodStar {
      get {
        return hasGodStar;
      }
    }
    public int GodStar {
      get {
        return godStar_;
      }
      set {
        SetGodStar(value);
      }
    }
    public void SetGodStar(int value) {
      hasGodStar = true;
      godStar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int battleCountFieldNumber = 2;
    private bool hasBattleCount;
    private int battleCount_;
    public bool HasBattleCount {
      get {
        return hasBattleCount;
      }
    }
    public int BattleCount {
      get {
        return battleCount_;
      }
      set {
        SetBattleCount(value);
      }
    }
    public void SetBattleCount(int value) {
      hasBattleCount = true;
      battleCount_ = value;
      memoizedSerializedSize = -1;
    }

    public const int remainStarFieldNumber = 3;
    private bool hasRemainStar;
    private int remainStar_;
    public bool HasRemainStar {
      get {
        return hasRemainStar;
      }
    }
    public int RemainStar {
      get {
        return remainStar_;
      }
      set {
        SetRemainStar(value);
      }
    }
    public void SetRemainStar(int value) {
      hasRemainStar = true;
      remainStar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int battleFieldNumber = 4;
    private bool hasBattle;
    /// <summary>
    /// Starts as an empty DataBattle, so the getter returns an object even before SetBattle;
    /// HasBattle stays false until a value is set, and only then is the battle counted, written and
    /// checked.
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
    public void SetBattle(global::game.message.DataBattle value) {
      hasBattle = true;
      battle_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasGodStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, GodStar);
      }
      if (HasBattleCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, BattleCount);
      }
      if (HasRemainStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, RemainStar);
      }
      if (HasBattle) {
        // Nested field cost is tag + length varint + body: a 150-byte battle adds 1 + 2 + 150 =
        // 153, and a battle that encodes to 0 bytes still adds 1 + 1 + 0 = 2 once HasBattle is
        // true.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(4) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) Battle.SerializedSize()) + Battle.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasGodStar) {
        output.WriteInt32(1, GodStar);
      }
      if (HasBattleCount) {
        output.WriteInt32(2, BattleCount);
      }
      if (HasRemainStar) {
        output.WriteInt32(3, RemainStar);
      }
      if (HasBattle) {
        // The length prefix must come before the body and must equal the bytes Battle.WriteTo then
        // writes, otherwise a reader frames the rest of the stream wrongly.
        output.WriteTag(4, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) Battle.SerializedSize());
        Battle.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCDominnationBattle _this = (SCDominnationBattle) _base;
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
            _this.GodStar = input.ReadInt32();
            break;
          }
          case 16: {
            _this.BattleCount = input.ReadInt32();
            break;
          }
          case 24: {
            _this.RemainStar = input.ReadInt32();
            break;
          }
          // Tag 34 is field 4 as length-delimited (4 << 3 | 2). A fresh DataBattle is read and
          // replaces any earlier one, so a repeated field 4 keeps only the last battle instead of
          // merging them.
          case 34: {
            global::game.message.DataBattle subBuilder = new global::game.message.DataBattle();
            input.ReadMessage(subBuilder);
            _this.Battle = subBuilder;
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // Only a battle that is present is checked; an unset one never makes this message fail.
      if (HasBattle) {
        if (!Battle.IsInitialized()) return false;
      }
      return true;
    }
  }
}
