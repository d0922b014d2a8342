/*
 * Holds one mail record and converts it to and from the protocol buffers wire format. Each of the
 * eleven scalar fields has a presence flag, a getter, and a setter that marks the field present
 * and clears the cached size. SerializedSize totals only the present fields and caches that total.
 * WriteTo emits the same fields in field-number order. MergeFrom walks the input tags and hands
 * each one to the matching setter, so a field read from the wire counts as present. The size and
 * write methods must cover exactly the same fields, because an enclosing message writes a length
 * prefix taken from SerializedSize.
 */
namespace game.message {
  /// <summary>One mail; a friend request (MailType 2) carries the sender's leader card.</summary>
  [global::System.Serializable]
  public class PBMail : PacketDistributed {
    public const int mailIdFieldNumber = 1;
    /// <summary>
    /// Stays false until a setter runs, and nothing in this class sets it back. This lets a field
    /// explicitly set to 0 still be written, while an untouched field is left off the wire.
    /// </summary>
    private bool hasMailId;
    private long mailId_;
    public bool HasMailId {
      get {
        return hasMailId;
      }
    }
    public long MailId {
      get {
        return mailId_;
      }
      set {
        SetMailId(value);
      }
    }
    /// <summary>
    /// Every setter here follows the same three steps. Dropping the reset to -1 would let
    /// SerializedSize return a stale total, so an enclosing length prefix would disagree with the
    /// bytes WriteTo emits.
    /// </summary>
    public void SetMailId(long value) {
      hasMailId = true;
      mailId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int mailTypeFieldNumber = 2;
    private bool hasMailType;
    private int mailType_;
    public bool HasMailType {
      get {
        return hasMailType;
      }
    }
    public int MailType {
      get {
        return mailType_;
      }
      set {
        SetMailType(value);
      }
    }
    public void SetMailType(int value) {
      hasMailType = true;
      mailType_ = value;
      memoizedSerializedSize = -1;
    }

    public const int sourceFieldNumber = 3;
    private bool hasSource;
    private string source_ = string.Empty;
    public bool HasSource {
      get {
        return hasSource;
      }
    }
    public string Source {
      get {
        return source_;
      }
      set {
        SetSource(value);
      }
    }
    public void SetSource(string value) {
      hasSource = true;
      source_ = value;
      memoizedSerializedSize = -1;
    }

    public const int levelFieldNumber = 4;
    private bool hasLevel;
    private int level_;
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
        SetLevel(value);
      }
    }
    public void SetLevel(int value) {
      hasLevel = true;
      level_ = value;
      memoizedSerializedSize = -1;
    }

    public const int icon_idFieldNumber = 5;
    private bool hasIcon_id;
    private int icon_id_;
    public bool HasIcon_id {
      get {
        return hasIcon_id;
      }
    }
    public int Icon_id {
      get {
        return icon_id_;
      }
      set {
        SetIcon_id(value);
      }
    }
    public void SetIcon_id(int value) {
      hasIcon_id = true;
      icon_id_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardIdFieldNumber = 6;
    private bool hasCardId;
    private long cardId_;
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
        SetCardId(value);
      }
    }
    public void SetCardId(long value) {
      hasCardId = true;
      cardId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardTempleIdFieldNumber = 7;
    private bool hasCardTempleId;
    private int cardTempleId_;
    public bool HasCardTempleId {
      get {
        return hasCardTempleId;
      }
    }
    public int CardTempleId {
      get {
        return cardTempleId_;
      }
      set {
        SetCardTempleId(value);
      }
    }
    public void SetCardTempleId(int value) {
      hasCardTempleId = true;
      cardTempleId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardLevelFieldNumber = 8;
    private bool hasCardLevel;
    private int cardLevel_;
    public bool HasCardLevel {
      get {
        return hasCardLevel;
      }
    }
    public int CardLevel {
      get {
        return cardLevel_;
      }
      set {
        SetCardLevel(value);
      }
    }
    public void SetCardLevel(int value) {
      hasCardLevel = true;
      cardLevel_ = value;
      memoizedSerializedSize = -1;
    }

    public const int skill_levelFieldNumber = 9;
    private bool hasSkill_level;
    private int skill_level_;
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
        SetSkill_level(value);
      }
    }
    public void SetSkill_level(int value) {
      hasSkill_level = true;
      skill_level_ = value;
      memoizedSerializedSize = -1;
    }

    public const int add_quality_attFieldNumber = 10;
    private bool hasAdd_quality_att;
    private int add_quality_att_;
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
        SetAdd_quality_att(value);
      }
    }
    public void SetAdd_quality_att(int value) {
      hasAdd_quality_att = true;
      add_quality_att_ = value;
      memoizedSerializedSize = -1;
    }

    public const int add_quality_hpFieldNumber = 11;
    private bool hasAdd_quality_hp;
    private int add_quality_hp_;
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
        SetAdd_quality_hp(value);
      }
    }
    public void SetAdd_quality_hp(int value) {
      hasAdd_quality_hp = true;
      add_quality_hp_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached count of encoded bytes, where -1 means not yet computed. Only the setters in this
    /// class write -1 back, which forces the next SerializedSize call to recompute.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Returns the cached total when it is valid; otherwise it sums tag bytes plus value bytes for
    /// each present field. Example: with only MailId = 5 and MailType = 2 set, each field costs one
    /// tag byte and one varint byte, giving 4.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasMailId) {
        // Int64 values are varints carrying 7 bits per byte. A MailId up to 127 takes one byte and
        // up to 16383 takes two, while a negative value takes the full ten bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, MailId);
      }
      if (HasMailType) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, MailType);
      }
      if (HasSource) {
        // The string is counted by its UTF-8 byte length plus a varint length prefix, so non-ASCII
        // text costs more bytes than its character count.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, Source);
      }
      if (HasLevel) {
        // Int32 values are varints too: a Level of 100 takes one byte and 300 takes two. A
        // negative value is sign-extended and takes ten bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Level);
      }
      if (HasIcon_id) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, Icon_id);
      }
      if (HasCardId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(6, CardId);
      }
      if (HasCardTempleId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, CardTempleId);
      }
      if (HasCardLevel) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, CardLevel);
      }
      if (HasSkill_level) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, Skill_level);
      }
      if (HasAdd_quality_att) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(10, Add_quality_att);
      }
      if (HasAdd_quality_hp) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(11, Add_quality_hp);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Computes and caches the total before anything is written. The presence checks below must
      // mirror those in SerializedSize field for field.
      int size = SerializedSize();
      if (HasMailId) {
        output.WriteInt64(1, MailId);
      }
      if (HasMailType) {
        output.WriteInt32(2, MailType);
      }
      if (HasSource) {
        output.WriteString(3, Source);
      }
      if (HasLevel) {
        output.WriteInt32(4, Level);
      }
      if (HasIcon_id) {
        output.WriteInt32(5, Icon_id);
      }
      if (HasCardId) {
        output.WriteInt64(6, CardId);
      }
      if (HasCardTempleId) {
        output.WriteInt32(7, CardTempleId);
      }
      if (HasCardLevel) {
        output.WriteInt32(8, CardLevel);
      }
      if (HasSkill_level) {
        output.WriteInt32(9, Skill_level);
      }
      if (HasAdd_quality_att) {
        output.WriteInt32(10, Add_quality_att);
      }
      if (HasAdd_quality_hp) {
        output.WriteInt32(11, Add_quality_hp);
      }
    }

    /// <summary>
    /// Reads fields until the input ends, stores them on _base, and returns that same object; _base
    /// must be a PBMail, or the cast throws InvalidCastException. Fields absent from the input keep
    /// whatever values the object already had, so reading into a reused object mixes old and new
    /// data.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PBMail _this = (PBMail) _base;
      while (true) {
        // A tag is the field number shifted left three bits, ORed with the wire type. So 8 is
        // field 1 as a varint, and 26 is field 3 (3<<3 = 24) with wire type 2, which is
        // length-delimited.
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            // ReadTag yields 0 at the end of the input, and that is the only way out of the loop.
            return _this;
          }
          default: {
            // Unmatched tags are skipped rather than stored. This includes a known field number
            // that arrives with a different wire type; for example, tag 9 is field 1 with wire
            // type 1, and it lands here.
            input.SkipField();
            break;
          }
          case 8: {
            // Assigning through the property marks the field present and resets the cached size.
            // If the same field appears twice in the input, the later value wins.
            _this.MailId = input.ReadInt64();
            break;
          }
          case 16: {
            _this.MailType = input.ReadInt32();
            break;
          }
          case 26: {
            _this.Source = input.ReadString();
            break;
          }
          case 32: {
            _this.Level = input.ReadInt32();
            break;
          }
          case 40: {
            _this.Icon_id = input.ReadInt32();
            break;
          }
          case 48: {
            _this.CardId = input.ReadInt64();
            break;
          }
          case 56: {
            _this.CardTempleId = input.ReadInt32();
            break;
          }
          case 64: {
            _this.CardLevel = input.ReadInt32();
            break;
          }
          case 72: {
            _this.Skill_level = input.ReadInt32();
            break;
          }
          case 80: {
            _this.Add_quality_att = input.ReadInt32();
            break;
          }
          case 88: {
            _this.Add_quality_hp = input.ReadInt32();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // No field is checked here, so any mix of set and unset fields reports as initialized.
      return true;
    }
  }
}
