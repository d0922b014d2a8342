/*
 * Holds a player record of fourteen optional protocol buffer fields, numbered 1 to 14: two 64-bit
 * guids, one string name and eleven int32 values. Each field has a presence flag set by its
 * setter, and each setter clears the memoized size. SerializedSize and WriteTo walk the fields in
 * number order and include only present ones, and MergeFrom decodes tags back through the same
 * setters. No field is a nested message, so IsInitialized has nothing to check.
 */
namespace game.message {
  /// <summary>A friend or helper with the leader card that represents him.</summary>
  [global::System.Serializable]
  public class PBFriend : PacketDistributed {
    public const int guidFieldNumber = 1;
    private bool hasGuid;
    private long guid_;
    public bool HasGuid {
      get {
        return hasGuid;
      }
    }
    public long Guid {
      get {
        return guid_;
      }
      set {
        SetGuid(value);
      }
    }
    /// <summary>
    /// Setting Guid, even to 0, makes it present and written. No method here clears the flag, so a
    /// field once set stays set.
    /// </summary>
    public void SetGuid(long value) {
      hasGuid = true;
      guid_ = value;
      memoizedSerializedSize = -1;
    }

    public const int nameFieldNumber = 2;
    private bool hasName;
    /// <summary>
    /// The name starts as the empty string, so Name is non-null before any set; HasName, not the
    /// text, decides whether it is written.
    /// </summary>
    private string name_ = string.Empty;
    public bool HasName {
      get {
        return hasName;
      }
    }
    public string Name {
      get {
        return name_;
      }
      set {
        SetName(value);
      }
    }
    /// <summary>
    /// This marks the name present whatever its value, so an empty string still writes a field-2
    /// record of two bytes: the tag and a zero length.
    /// </summary>
    public void SetName(string value) {
      hasName = true;
      name_ = value;
      memoizedSerializedSize = -1;
    }

    public const int levelFieldNumber = 3;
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

    public const int lastOnlineHoursFieldNumber = 4;
    private bool hasLastOnlineHours;
    private int lastOnlineHours_;
    public bool HasLastOnlineHours {
      get {
        return hasLastOnlineHours;
      }
    }
    public int LastOnlineHours {
      get {
        return lastOnlineHours_;
      }
      set {
        SetLastOnlineHours(value);
      }
    }
    public void SetLastOnlineHours(int value) {
      hasLastOnlineHours = true;
      lastOnlineHours_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardGuidFieldNumber = 5;
    private bool hasCardGuid;
    private long cardGuid_;
    public bool HasCardGuid {
      get {
        return hasCardGuid;
      }
    }
    public long CardGuid {
      get {
        return cardGuid_;
      }
      set {
        SetCardGuid(value);
      }
    }
    /// <summary>
    /// CardGuid is the second 64-bit field and uses the int64 calls throughout, so its size and
    /// encoding follow the same rules as Guid.
    /// </summary>
    public void SetCardGuid(long value) {
      hasCardGuid = true;
      cardGuid_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardTempletIdFieldNumber = 6;
    private bool hasCardTempletId;
    private int cardTempletId_;
    public bool HasCardTempletId {
      get {
        return hasCardTempletId;
      }
    }
    public int CardTempletId {
      get {
        return cardTempletId_;
      }
      set {
        SetCardTempletId(value);
      }
    }
    public void SetCardTempletId(int value) {
      hasCardTempletId = true;
      cardTempletId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardLevelFieldNumber = 7;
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

    public const int skill_levelFieldNumber = 8;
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

    public const int add_quality_attFieldNumber = 9;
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

    public const int add_quality_hpFieldNumber = 10;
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

    public const int canGivePowerFieldNumber = 11;
    private bool hasCanGivePower;
    private int canGivePower_;
    public bool HasCanGivePower {
      get {
        return hasCanGivePower;
      }
    }
    public int CanGivePower {
      get {
        return canGivePower_;
      }
      set {
        SetCanGivePower(value);
      }
    }
    public void SetCanGivePower(int value) {
      hasCanGivePower = true;
      canGivePower_ = value;
      memoizedSerializedSize = -1;
    }

    public const int canGetPowerFieldNumber = 12;
    private bool hasCanGetPower;
    private int canGetPower_;
    public bool HasCanGetPower {
      get {
        return hasCanGetPower;
      }
    }
    public int CanGetPower {
      get {
        return canGetPower_;
      }
      set {
        SetCanGetPower(value);
      }
    }
    public void SetCanGetPower(int value) {
      hasCanGetPower = true;
      canGetPower_ = value;
      memoizedSerializedSize = -1;
    }

    public const int friendShipNumFieldNumber = 13;
    private bool hasFriendShipNum;
    private int friendShipNum_;
    public bool HasFriendShipNum {
      get {
        return hasFriendShipNum;
      }
    }
    public int FriendShipNum {
      get {
        return friendShipNum_;
      }
      set {
        SetFriendShipNum(value);
      }
    }
    public void SetFriendShipNum(int value) {
      hasFriendShipNum = true;
      friendShipNum_ = value;
      memoizedSerializedSize = -1;
    }

    public const int isMyFriendFieldNumber = 14;
    private bool hasIsMyFriend;
    /// <summary>
    /// IsMyFriend is an int32, not a bool, so values other than 0 and 1 are kept and sent as they
    /// are.
    /// </summary>
    private int isMyFriend_;
    public bool HasIsMyFriend {
      get {
        return hasIsMyFriend;
      }
    }
    public int IsMyFriend {
      get {
        return isMyFriend_;
      }
      set {
        SetIsMyFriend(value);
      }
    }
    public void SetIsMyFriend(int value) {
      hasIsMyFriend = true;
      isMyFriend_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 means not computed. Fourteen setters reset it, so any field change makes the next
    /// SerializedSize add up all present fields again.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      // All fourteen tags fit in one byte, because field numbers up to 15 keep tag values below
      // 128; a field 16 or higher would need two.
      size = 0;
      if (HasGuid) {
        // A guid costs one tag byte plus its varint. A guid up to 2^35 - 1 fits in five bytes,
        // making 6.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, Guid);
      }
      if (HasName) {
        // A name is sized as its tag, a varint of its UTF-8 byte count and the bytes. Three ASCII
        // characters give 1 + 1 + 3 = 5, while each non-ASCII character can take two to four
        // bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Name);
      }
      if (HasLevel) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Level);
      }
      if (HasLastOnlineHours) {
        // Hours go out as an int32 varint: 24 takes 2 bytes with its tag, and 200 takes 3.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, LastOnlineHours);
      }
      if (HasCardGuid) {
        // Negative 64-bit values take ten varint bytes, so a negative card guid adds 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(5, CardGuid);
      }
      if (HasCardTempletId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, CardTempletId);
      }
      if (HasCardLevel) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, CardLevel);
      }
      if (HasSkill_level) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, Skill_level);
      }
      if (HasAdd_quality_att) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, Add_quality_att);
      }
      if (HasAdd_quality_hp) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(10, Add_quality_hp);
      }
      if (HasCanGivePower) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(11, CanGivePower);
      }
      if (HasCanGetPower) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(12, CanGetPower);
      }
      if (HasFriendShipNum) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(13, FriendShipNum);
      }
      if (HasIsMyFriend) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(14, IsMyFriend);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Sizes are computed first so the memoized value is ready. The fields are then written in
      // the same order SerializedSize counted them.
      int size = SerializedSize();
      if (HasGuid) {
        output.WriteInt64(1, Guid);
      }
      if (HasName) {
        // WriteString emits the tag, the UTF-8 length and the bytes, matching the
        // ComputeStringSize figure above.
        output.WriteString(2, Name);
      }
      if (HasLevel) {
        output.WriteInt32(3, Level);
      }
      if (HasLastOnlineHours) {
        output.WriteInt32(4, LastOnlineHours);
      }
      if (HasCardGuid) {
        output.WriteInt64(5, CardGuid);
      }
      if (HasCardTempletId) {
        output.WriteInt32(6, CardTempletId);
      }
      if (HasCardLevel) {
        output.WriteInt32(7, CardLevel);
      }
      if (HasSkill_level) {
        output.WriteInt32(8, Skill_level);
      }
      if (HasAdd_quality_att) {
        output.WriteInt32(9, Add_quality_att);
      }
      if (HasAdd_quality_hp) {
        output.WriteInt32(10, Add_quality_hp);
      }
      if (HasCanGivePower) {
        output.WriteInt32(11, CanGivePower);
      }
      if (HasCanGetPower) {
        output.WriteInt32(12, CanGetPower);
      }
      if (HasFriendShipNum) {
        output.WriteInt32(13, FriendShipNum);
      }
      if (HasIsMyFriend) {
        output.WriteInt32(14, IsMyFriend);
      }
    }

    /// <summary>
    /// Reads into _base and returns it. A field seen twice keeps the last value, and tags not in
    /// the list, such as a field number above 14, are skipped with SkipField.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PBFriend _this = (PBFriend) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          // A zero tag from ReadTag marks the end of the input.
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            // Each case assigns through the property, which calls the setter, so decoded fields
            // are marked present and the size cache is cleared.
            _this.Guid = input.ReadInt64();
            break;
          }
          // 18 is field 2 with wire type 2, the length-delimited form used for strings.
          case 18: {
            _this.Name = input.ReadString();
            break;
          }
          case 24: {
            _this.Level = input.ReadInt32();
            break;
          }
          case 32: {
            _this.LastOnlineHours = input.ReadInt32();
            break;
          }
          case 40: {
            _this.CardGuid = input.ReadInt64();
            break;
          }
          // A varint field sent with a different wire type yields another tag value, such as 50
          // for field 6 as length-delimited, and goes to default.
          case 48: {
            _this.CardTempletId = input.ReadInt32();
            break;
          }
          case 56: {
            _this.CardLevel = input.ReadInt32();
            break;
          }
          case 64: {
            _this.Skill_level = input.ReadInt32();
            break;
          }
          // From here the constants continue at the field number times 8 for varints: 72 is field
          // 9 and 112 is field 14.
          case 72: {
            _this.Add_quality_att = input.ReadInt32();
            break;
          }
          case 80: {
            _this.Add_quality_hp = input.ReadInt32();
            break;
          }
          case 88: {
            _this.CanGivePower = input.ReadInt32();
            break;
          }
          case 96: {
            _this.CanGetPower = input.ReadInt32();
            break;
          }
          case 104: {
            _this.FriendShipNum = input.ReadInt32();
            break;
          }
          case 112: {
            _this.IsMyFriend = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// No field is required and nothing is nested, so any state, including an empty object, is
    /// accepted.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
  }
}
