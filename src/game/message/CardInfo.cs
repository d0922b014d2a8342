/*
 * Represents one card record as a protocol buffer message of nine fields: a 64-bit CardId as field
 * 1 and eight int32 values as fields 2 to 9. Each field has a presence flag that its setter raises
 * while clearing the cached size. SerializedSize and WriteTo walk the fields in number order,
 * counting or writing only the flagged ones. MergeFrom loops over tags into the message it is
 * given, sends the nine known varint tags to the setters and skips the rest. IsInitialized
 * requires six of the nine fields; Add_quality_att, Add_quality_hp and FightIndex may be absent.
 */
namespace game.message {
  [System.Serializable]
  public class CardInfo : PacketDistributed {
    public const int cardIdFieldNumber = 1;
    public const int templateIdFieldNumber = 2;
    public const int levelFieldNumber = 3;
    public const int skill_levelFieldNumber = 4;
    public const int add_quality_attFieldNumber = 5;
    public const int add_quality_hpFieldNumber = 6;
    public const int fightIndexFieldNumber = 7;
    public const int curLevExpFieldNumber = 8;
    public const int memberIDFieldNumber = 9;
    /// <summary>
    /// Each flag lets a value deliberately set to 0 be told apart from a field never set; only
    /// flagged fields go on the wire.
    /// </summary>
    private bool hasCardId;
    /// <summary>
    /// CardId is the only 64-bit field. It is written with WriteInt64 and read with ReadInt64, so
    /// values beyond the int32 range survive a round trip.
    /// </summary>
    private long cardId_;
    private bool hasTemplateId;
    private int templateId_;
    private bool hasLevel;
    private int level_;
    private bool hasSkill_level;
    private int skill_level_;
    private bool hasAdd_quality_att;
    private int add_quality_att_;
    private bool hasAdd_quality_hp;
    private int add_quality_hp_;
    private bool hasFightIndex;
    private int fightIndex_;
    private bool hasCurLevExp;
    private int curLevExp_;
    private bool hasMemberID;
    private int memberID_;

    public CardInfo() {
    }

    public bool HasCardId {
      get {
        return hasCardId;
      }
    }

    public long CardId {
      get {
        return cardId_;
      }
      set {
        SetCardId (value);
      }
    }

    /// <summary>
    /// Every setter in this class follows the same pattern: flag, store, then invalidate the cached
    /// size. Without the invalidation, SerializedSize would keep returning the count from before
    /// the change.
    /// </summary>
    public void SetCardId (long value) {
      hasCardId = true;
      cardId_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasTemplateId {
      get {
        return hasTemplateId;
      }
    }

    public int TemplateId {
      get {
        return templateId_;
      }
      set {
        SetTemplateId (value);
      }
    }

    public void SetTemplateId (int value) {
      hasTemplateId = true;
      templateId_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasLevel {
      get {
        return hasLevel;
      }
    }

    public int Level {
      get {
        return level_;
      }
      set {
        SetLevel (value);
      }
    }

    public void SetLevel (int value) {
      hasLevel = true;
      level_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasSkill_level {
      get {
        return hasSkill_level;
      }
    }

    public int Skill_level {
      get {
        return skill_level_;
      }
      set {
        SetSkill_level (value);
      }
    }

    public void SetSkill_level (int value) {
      hasSkill_level = true;
      skill_level_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasAdd_quality_att {
      get {
        return hasAdd_quality_att;
      }
    }

    public int Add_quality_att {
      get {
        return add_quality_att_;
      }
      set {
        SetAdd_quality_att (value);
      }
    }

    public void SetAdd_quality_att (int value) {
      hasAdd_quality_att = true;
      add_quality_att_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasAdd_quality_hp {
      get {
        return hasAdd_quality_hp;
      }
    }

    public int Add_quality_hp {
      get {
        return add_quality_hp_;
      }
      set {
        SetAdd_quality_hp (value);
      }
    }

    public void SetAdd_quality_hp (int value) {
      hasAdd_quality_hp = true;
      add_quality_hp_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasFightIndex {
      get {
        return hasFightIndex;
      }
    }

    public int FightIndex {
      get {
        return fightIndex_;
      }
      set {
        SetFightIndex (value);
      }
    }

    public void SetFightIndex (int value) {
      hasFightIndex = true;
      fightIndex_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasCurLevExp {
      get {
        return hasCurLevExp;
      }
    }

    public int CurLevExp {
      get {
        return curLevExp_;
      }
      set {
        SetCurLevExp (value);
      }
    }

    public void SetCurLevExp (int value) {
      hasCurLevExp = true;
      curLevExp_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasMemberID {
      get {
        return hasMemberID;
      }
    }

    public int MemberID {
      get {
        return memberID_;
      }
      set {
        SetMemberID (value);
      }
    }

    public void SetMemberID (int value) {
      hasMemberID = true;
      memberID_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Holds the last computed size, or -1 when a setter has changed a field since then; all nine
    /// setters reset it.
    /// </summary>
    private int memoizedSerializedSize = -1;

    /// <summary>
    /// Sums tag plus varint bytes for each flagged field. For example, CardId 1000 (1 + 2 = 3),
    /// TemplateId 5 (1 + 1 = 2) and Level 1 (1 + 1 = 2) give 7 bytes. A negative int32 such as -1
    /// costs 1 + 10 = 11 bytes because it is sign-extended to 64 bits.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1)
        return size;
      
      size = 0;
      if (HasCardId)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size (1, CardId);
      if (HasTemplateId)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (2, TemplateId);
      if (HasLevel)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (3, Level);
      if (HasSkill_level)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (4, Skill_level);
      if (HasAdd_quality_att)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (5, Add_quality_att);
      if (HasAdd_quality_hp)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (6, Add_quality_hp);
      if (HasFightIndex)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (7, FightIndex);
      if (HasCurLevExp)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (8, CurLevExp);
      if (HasMemberID)
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (9, MemberID);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize ();
      // The write order 1 to 9 matches the counting order in SerializedSize and the tags MergeFrom
      // recognizes.
      if (HasCardId) {
        output.WriteInt64 (1, CardId);
      }
      if (HasTemplateId) {
        output.WriteInt32 (2, TemplateId);
      }
      if (HasLevel) {
        output.WriteInt32 (3, Level);
      }
      if (HasSkill_level) {
        output.WriteInt32 (4, Skill_level);
      }
      if (HasAdd_quality_att) {
        output.WriteInt32 (5, Add_quality_att);
      }
      if (HasAdd_quality_hp) {
        output.WriteInt32 (6, Add_quality_hp);
      }
      if (HasFightIndex) {
        output.WriteInt32 (7, FightIndex);
      }
      if (HasCurLevExp) {
        output.WriteInt32 (8, CurLevExp);
      }
      if (HasMemberID) {
        output.WriteInt32 (9, MemberID);
      }
    }

  /// <summary>
  /// Fills _base rather than this and returns it. A field repeated in the input keeps its last
  /// value, because each case simply calls the setter again.
  /// </summary>
  public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base)
    {
      CardInfo _this = (CardInfo)_base;
      while (true) {
        // Varint tags are the field number times 8: 8 is CardId, 16 is TemplateId, and so on up to
        // 72 for MemberID. A tag of 0 signals the end of input.
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            // Any other tag is skipped and its data dropped, including a known field number sent
            // with a non-varint wire type.
            input.SkipField();
            break;
          }
          case 8: {
           _this.CardId = input.ReadInt64();
            break;
          }
          case 16: {
           _this.TemplateId = input.ReadInt32();
            break;
          }
          case 24: {
           _this.Level = input.ReadInt32();
            break;
          }
          case 32: {
           _this.Skill_level = input.ReadInt32();
            break;
          }
          case 40: {
           _this.Add_quality_att = input.ReadInt32();
            break;
          }
          case 48: {
           _this.Add_quality_hp = input.ReadInt32();
            break;
          }
          case 56: {
           _this.FightIndex = input.ReadInt32();
            break;
          }
          case 64: {
           _this.CurLevExp = input.ReadInt32();
            break;
          }
          case 72: {
           _this.MemberID = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Fields 5, 6 and 7 are not checked, so a card lacking Add_quality_att, Add_quality_hp or
    /// FightIndex still reports true.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasCardId) return false;
      if (!hasTemplateId) return false;
      if (!hasLevel) return false;
      if (!hasSkill_level) return false;
      if (!hasCurLevExp) return false;
      if (!hasMemberID) return false;
      return true;
    }
  }
}
