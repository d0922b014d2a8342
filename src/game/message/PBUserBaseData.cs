/*
 * Holds the player record: twenty-five scalar fields, a repeated list of DropBag messages and one
 * nested DataBattle message, all encoded with protocol buffers. Scalar setters and
 * SetLastBattleData mark a field present and reset the cached size, and AddBeforeDrops appends and
 * resets it. SerializedSize sums the present fields and the list, and WriteTo emits them in
 * ascending field-number order, with the list between fields 12 and 14. MergeFrom routes each
 * decoded tag through the same setters and Add method. IsInitialized looks only at the nested
 * messages.
 */
namespace game.message {
  /// <summary>The player's base values: name, currencies, stamina, mail counts, cooldowns and the unfinished battle.</summary>
  [global::System.Serializable]
  public class PBUserBaseData : PacketDistributed {
    public const int nameFieldNumber = 1;
    /// <summary>
    /// Tells an explicitly set Name, even one equal to the initial value, apart from a Name that
    /// was never set; only a set Name is written.
    /// </summary>
    private bool hasName;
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
    /// The string is stored as given. Its encoded cost is its UTF-8 byte length plus a length
    /// prefix and a one-byte tag, not its character count.
    /// </summary>
    public void SetName(string value) {
      hasName = true;
      name_ = value;
      memoizedSerializedSize = -1;
    }

    public const int mailFieldNumber = 2;
    private bool hasMail;
    private int mail_;
    public bool HasMail {
      get {
        return hasMail;
      }
    }
    public int Mail {
      get {
        return mail_;
      }
      set {
        SetMail(value);
      }
    }
    public void SetMail(int value) {
      hasMail = true;
      mail_ = value;
      memoizedSerializedSize = -1;
    }

    public const int friendMailFieldNumber = 3;
    private bool hasFriendMail;
    private int friendMail_;
    public bool HasFriendMail {
      get {
        return hasFriendMail;
      }
    }
    public int FriendMail {
      get {
        return friendMail_;
      }
      set {
        SetFriendMail(value);
      }
    }
    public void SetFriendMail(int value) {
      hasFriendMail = true;
      friendMail_ = value;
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

    public const int expFieldNumber = 5;
    private bool hasExp;
    private int exp_;
    public bool HasExp {
      get {
        return hasExp;
      }
    }
    public int Exp {
      get {
        return exp_;
      }
      set {
        SetExp(value);
      }
    }
    public void SetExp(int value) {
      hasExp = true;
      exp_ = value;
      memoizedSerializedSize = -1;
    }

    public const int moneyFieldNumber = 6;
    private bool hasMoney;
    private int money_;
    public bool HasMoney {
      get {
        return hasMoney;
      }
    }
    public int Money {
      get {
        return money_;
      }
      set {
        SetMoney(value);
      }
    }
    public void SetMoney(int value) {
      hasMoney = true;
      money_ = value;
      memoizedSerializedSize = -1;
    }

    public const int friendpointFieldNumber = 7;
    private bool hasFriendpoint;
    private int friendpoint_;
    public bool HasFriendpoint {
      get {
        return hasFriendpoint;
      }
    }
    public int Friendpoint {
      get {
        return friendpoint_;
      }
      set {
        SetFriendpoint(value);
      }
    }
    public void SetFriendpoint(int value) {
      hasFriendpoint = true;
      friendpoint_ = value;
      memoizedSerializedSize = -1;
    }

    public const int dollarFieldNumber = 8;
    private bool hasDollar;
    private int dollar_;
    public bool HasDollar {
      get {
        return hasDollar;
      }
    }
    public int Dollar {
      get {
        return dollar_;
      }
      set {
        SetDollar(value);
      }
    }
    public void SetDollar(int value) {
      hasDollar = true;
      dollar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int powerFieldNumber = 9;
    private bool hasPower;
    private int power_;
    public bool HasPower {
      get {
        return hasPower;
      }
    }
    public int Power {
      get {
        return power_;
      }
      set {
        SetPower(value);
      }
    }
    public void SetPower(int value) {
      hasPower = true;
      power_ = value;
      memoizedSerializedSize = -1;
    }

    public const int leadershipFieldNumber = 10;
    private bool hasLeadership;
    private int leadership_;
    public bool HasLeadership {
      get {
        return hasLeadership;
      }
    }
    public int Leadership {
      get {
        return leadership_;
      }
      set {
        SetLeadership(value);
      }
    }
    public void SetLeadership(int value) {
      hasLeadership = true;
      leadership_ = value;
      memoizedSerializedSize = -1;
    }

    public const int noReadMailFieldNumber = 11;
    private bool hasNoReadMail;
    private int noReadMail_;
    public bool HasNoReadMail {
      get {
        return hasNoReadMail;
      }
    }
    public int NoReadMail {
      get {
        return noReadMail_;
      }
      set {
        SetNoReadMail(value);
      }
    }
    public void SetNoReadMail(int value) {
      hasNoReadMail = true;
      noReadMail_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagCapacityFieldNumber = 12;
    private bool hasBagCapacity;
    private int bagCapacity_;
    public bool HasBagCapacity {
      get {
        return hasBagCapacity;
      }
    }
    public int BagCapacity {
      get {
        return bagCapacity_;
      }
      set {
        SetBagCapacity(value);
      }
    }
    public void SetBagCapacity(int value) {
      hasBagCapacity = true;
      bagCapacity_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Appended to only through AddBeforeDrops. beforeDropsList wraps it in a read-only view, so
    /// callers cannot reorder or remove entries through that property.
    /// </summary>
    public const int beforeDropsFieldNumber = 13;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DropBag> beforeDrops_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DropBag>();
    public global::System.Collections.Generic.IList<global::game.message.DropBag> beforeDropsList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DropBag>(beforeDrops_);
      }
    }
    public int beforeDropsCount {
      get { return beforeDrops_.Count; }
    }
    /// <summary>
    /// Returns the stored element itself, so changes made to it through this reference do not reset
    /// this message's size cache.
    /// </summary>
    public global::game.message.DropBag GetBeforeDrops(int index) {
      return beforeDrops_[index];
    }
    /// <summary>
    /// Keeps insertion order and allows duplicates. Each entry becomes its own field-13 record when
    /// written.
    /// </summary>
    public void AddBeforeDrops(global::game.message.DropBag value) {
      beforeDrops_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int lastBattleDataFieldNumber = 14;
    private bool hasLastBattleData;
    /// <summary>
    /// Starts as a fresh instance, so the getter returns an object even before anything is set.
    /// Because HasLastBattleData stays false until SetLastBattleData runs, changes made only
    /// through the getter are neither sized nor written.
    /// </summary>
    private global::game.message.DataBattle lastBattleData_ = new global::game.message.DataBattle();
    public bool HasLastBattleData {
      get {
        return hasLastBattleData;
      }
    }
    public global::game.message.DataBattle LastBattleData {
      get { return lastBattleData_; }
      set {
        SetLastBattleData(value);
      }
    }
    /// <summary>
    /// Stores the reference it is given. Later edits to that object do not reset this message's
    /// cached size.
    /// </summary>
    public void SetLastBattleData(global::game.message.DataBattle value) {
      hasLastBattleData = true;
      lastBattleData_ = value;
      memoizedSerializedSize = -1;
    }

    public const int freeCDFieldNumber = 15;
    private bool hasFreeCD;
    private int freeCD_;
    public bool HasFreeCD {
      get {
        return hasFreeCD;
      }
    }
    public int FreeCD {
      get {
        return freeCD_;
      }
      set {
        SetFreeCD(value);
      }
    }
    public void SetFreeCD(int value) {
      hasFreeCD = true;
      freeCD_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Field numbers 16 and above need a two-byte tag, because 16&lt;&lt;3 = 128 no longer fits in
    /// a single varint byte.
    /// </summary>
    public const int powertimeFieldNumber = 16;
    private bool hasPowertime;
    private int powertime_;
    public bool HasPowertime {
      get {
        return hasPowertime;
      }
    }
    public int Powertime {
      get {
        return powertime_;
      }
      set {
        SetPowertime(value);
      }
    }
    public void SetPowertime(int value) {
      hasPowertime = true;
      powertime_ = value;
      memoizedSerializedSize = -1;
    }

    public const int luckyPointFieldNumber = 17;
    private bool hasLuckyPoint;
    private int luckyPoint_;
    public bool HasLuckyPoint {
      get {
        return hasLuckyPoint;
      }
    }
    public int LuckyPoint {
      get {
        return luckyPoint_;
      }
      set {
        SetLuckyPoint(value);
      }
    }
    public void SetLuckyPoint(int value) {
      hasLuckyPoint = true;
      luckyPoint_ = value;
      memoizedSerializedSize = -1;
    }

    public const int noGetQuestFieldNumber = 18;
    private bool hasNoGetQuest;
    private int noGetQuest_;
    public bool HasNoGetQuest {
      get {
        return hasNoGetQuest;
      }
    }
    public int NoGetQuest {
      get {
        return noGetQuest_;
      }
      set {
        SetNoGetQuest(value);
      }
    }
    public void SetNoGetQuest(int value) {
      hasNoGetQuest = true;
      noGetQuest_ = value;
      memoizedSerializedSize = -1;
    }

    public const int friendNumMaxFieldNumber = 19;
    private bool hasFriendNumMax;
    private int friendNumMax_;
    public bool HasFriendNumMax {
      get {
        return hasFriendNumMax;
      }
    }
    public int FriendNumMax {
      get {
        return friendNumMax_;
      }
      set {
        SetFriendNumMax(value);
      }
    }
    public void SetFriendNumMax(int value) {
      hasFriendNumMax = true;
      friendNumMax_ = value;
      memoizedSerializedSize = -1;
    }

    public const int purchaseDollarFieldNumber = 20;
    private bool hasPurchaseDollar;
    private int purchaseDollar_;
    public bool HasPurchaseDollar {
      get {
        return hasPurchaseDollar;
      }
    }
    public int PurchaseDollar {
      get {
        return purchaseDollar_;
      }
      set {
        SetPurchaseDollar(value);
      }
    }
    public void SetPurchaseDollar(int value) {
      hasPurchaseDollar = true;
      purchaseDollar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int daysAfterFirstLoginFieldNumber = 21;
    private bool hasDaysAfterFirstLogin;
    private int daysAfterFirstLogin_;
    public bool HasDaysAfterFirstLogin {
      get {
        return hasDaysAfterFirstLogin;
      }
    }
    public int DaysAfterFirstLogin {
      get {
        return daysAfterFirstLogin_;
      }
      set {
        SetDaysAfterFirstLogin(value);
      }
    }
    public void SetDaysAfterFirstLogin(int value) {
      hasDaysAfterFirstLogin = true;
      daysAfterFirstLogin_ = value;
      memoizedSerializedSize = -1;
    }

    public const int finish_stepFieldNumber = 22;
    private bool hasFinish_step;
    private int finish_step_;
    public bool HasFinish_step {
      get {
        return hasFinish_step;
      }
    }
    public int Finish_step {
      get {
        return finish_step_;
      }
      set {
        SetFinish_step(value);
      }
    }
    public void SetFinish_step(int value) {
      hasFinish_step = true;
      finish_step_ = value;
      memoizedSerializedSize = -1;
    }

    public const int freeCDLowFieldNumber = 23;
    private bool hasFreeCDLow;
    private int freeCDLow_;
    public bool HasFreeCDLow {
      get {
        return hasFreeCDLow;
      }
    }
    public int FreeCDLow {
      get {
        return freeCDLow_;
      }
      set {
        SetFreeCDLow(value);
      }
    }
    public void SetFreeCDLow(int value) {
      hasFreeCDLow = true;
      freeCDLow_ = value;
      memoizedSerializedSize = -1;
    }

    public const int freeCDHighFieldNumber = 24;
    private bool hasFreeCDHigh;
    private int freeCDHigh_;
    public bool HasFreeCDHigh {
      get {
        return hasFreeCDHigh;
      }
    }
    public int FreeCDHigh {
      get {
        return freeCDHigh_;
      }
      set {
        SetFreeCDHigh(value);
      }
    }
    public void SetFreeCDHigh(int value) {
      hasFreeCDHigh = true;
      freeCDHigh_ = value;
      memoizedSerializedSize = -1;
    }

    public const int guaguaFreeFieldNumber = 25;
    private bool hasGuaguaFree;
    private int guaguaFree_;
    public bool HasGuaguaFree {
      get {
        return hasGuaguaFree;
      }
    }
    public int GuaguaFree {
      get {
        return guaguaFree_;
      }
      set {
        SetGuaguaFree(value);
      }
    }
    public void SetGuaguaFree(int value) {
      hasGuaguaFree = true;
      guaguaFree_ = value;
      memoizedSerializedSize = -1;
    }

    public const int timeSecFieldNumber = 26;
    private bool hasTimeSec;
    /// <summary>
    /// The only 64-bit field here apart from nothing else in this message; it is encoded as an
    /// int64 varint, so a negative value takes ten bytes.
    /// </summary>
    private long timeSec_;
    public bool HasTimeSec {
      get {
        return hasTimeSec;
      }
    }
    public long TimeSec {
      get {
        return timeSec_;
      }
      set {
        SetTimeSec(value);
      }
    }
    public void SetTimeSec(long value) {
      hasTimeSec = true;
      timeSec_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Cached encoded length, where -1 means stale. Every Set method and AddBeforeDrops write -1
    /// back.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Returns the cached value when there is one; otherwise it adds tag and value bytes for each
    /// present scalar, each list entry, and the nested battle when it is flagged present.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasName) {
        // Example: a Name of "abc" costs one tag byte, one length byte and three UTF-8 bytes, for
        // 5 in total.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Name);
      }
      if (HasMail) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Mail);
      }
      if (HasFriendMail) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, FriendMail);
      }
      if (HasLevel) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Level);
      }
      if (HasExp) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, Exp);
      }
      if (HasMoney) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, Money);
      }
      if (HasFriendpoint) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, Friendpoint);
      }
      if (HasDollar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, Dollar);
      }
      if (HasPower) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, Power);
      }
      if (HasLeadership) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(10, Leadership);
      }
      if (HasNoReadMail) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(11, NoReadMail);
      }
      if (HasBagCapacity) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(12, BagCapacity);
      }
      foreach (global::game.message.DropBag element in beforeDropsList) {
        // Each DropBag adds a one-byte tag for field 13, a varint of its length and the length
        // itself. Example: a 10-byte entry adds 1 + 1 + 10 = 12.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(13) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      if (HasLastBattleData) {
        // Counted only when the has-flag is set, whatever the default instance holds. This check
        // must match the one in WriteTo so the prefix written there agrees with the total here.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(14) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) LastBattleData.SerializedSize()) + LastBattleData.SerializedSize();
      }
      if (HasFreeCD) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(15, FreeCD);
      }
      if (HasPowertime) {
        // Example: Powertime 60 costs 2 tag bytes plus 1 value byte, 3 in all, whereas the same
        // value in field 15 would cost 2.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(16, Powertime);
      }
      if (HasLuckyPoint) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(17, LuckyPoint);
      }
      if (HasNoGetQuest) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(18, NoGetQuest);
      }
      if (HasFriendNumMax) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(19, FriendNumMax);
      }
      if (HasPurchaseDollar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(20, PurchaseDollar);
      }
      if (HasDaysAfterFirstLogin) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(21, DaysAfterFirstLogin);
      }
      if (HasFinish_step) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(22, Finish_step);
      }
      if (HasFreeCDLow) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(23, FreeCDLow);
      }
      if (HasFreeCDHigh) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(24, FreeCDHigh);
      }
      if (HasGuaguaFree) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(25, GuaguaFree);
      }
      if (HasTimeSec) {
        // The tag for field 26 is 208, which takes two bytes, and the value is an int64 varint.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(26, TimeSec);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Fills the size cache before writing. The write order below follows field numbers, so the
      // list sits between BagCapacity and LastBattleData.
      int size = SerializedSize();
      if (HasName) {
        output.WriteString(1, Name);
      }
      if (HasMail) {
        output.WriteInt32(2, Mail);
      }
      if (HasFriendMail) {
        output.WriteInt32(3, FriendMail);
      }
      if (HasLevel) {
        output.WriteInt32(4, Level);
      }
      if (HasExp) {
        output.WriteInt32(5, Exp);
      }
      if (HasMoney) {
        output.WriteInt32(6, Money);
      }
      if (HasFriendpoint) {
        output.WriteInt32(7, Friendpoint);
      }
      if (HasDollar) {
        output.WriteInt32(8, Dollar);
      }
      if (HasPower) {
        output.WriteInt32(9, Power);
      }
      if (HasLeadership) {
        output.WriteInt32(10, Leadership);
      }
      if (HasNoReadMail) {
        output.WriteInt32(11, NoReadMail);
      }
      if (HasBagCapacity) {
        output.WriteInt32(12, BagCapacity);
      }
      // Each entry is written as a separate length-delimited record under field 13, in insertion
      // order.
      foreach (global::game.message.DropBag element in beforeDropsList) {
        output.WriteTag(13, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      if (HasLastBattleData) {
        output.WriteTag(14, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        // The prefix comes from LastBattleData.SerializedSize, so it must equal the bytes
        // LastBattleData.WriteTo writes next.
        output.WriteRawVarint32((uint) LastBattleData.SerializedSize());
        LastBattleData.WriteTo(output);
      }
      if (HasFreeCD) {
        output.WriteInt32(15, FreeCD);
      }
      if (HasPowertime) {
        output.WriteInt32(16, Powertime);
      }
      if (HasLuckyPoint) {
        output.WriteInt32(17, LuckyPoint);
      }
      if (HasNoGetQuest) {
        output.WriteInt32(18, NoGetQuest);
      }
      if (HasFriendNumMax) {
        output.WriteInt32(19, FriendNumMax);
      }
      if (HasPurchaseDollar) {
        output.WriteInt32(20, PurchaseDollar);
      }
      if (HasDaysAfterFirstLogin) {
        output.WriteInt32(21, DaysAfterFirstLogin);
      }
      if (HasFinish_step) {
        output.WriteInt32(22, Finish_step);
      }
      if (HasFreeCDLow) {
        output.WriteInt32(23, FreeCDLow);
      }
      if (HasFreeCDHigh) {
        output.WriteInt32(24, FreeCDHigh);
      }
      if (HasGuaguaFree) {
        output.WriteInt32(25, GuaguaFree);
      }
      if (HasTimeSec) {
        output.WriteInt64(26, TimeSec);
      }
    }

    /// <summary>
    /// Reads fields into _base until ReadTag yields 0, then returns that same object; _base must be
    /// a PBUserBaseData, or the cast throws. Fields missing from the input keep their earlier
    /// values, and list entries are appended after any that are already present.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PBUserBaseData _this = (PBUserBaseData) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            // Unrecognised tags, or a known field with a different wire type, are skipped so the
            // rest of the input still parses.
            input.SkipField();
            break;
          }
          case 10: {
            // Tag 10 here is field 1 with wire type 2 (1<<3 | 2), which is the Name string. The
            // meaning of a tag depends on which message is being read.
            _this.Name = input.ReadString();
            break;
          }
          case 16: {
            _this.Mail = input.ReadInt32();
            break;
          }
          case 24: {
            _this.FriendMail = input.ReadInt32();
            break;
          }
          case 32: {
            _this.Level = input.ReadInt32();
            break;
          }
          case 40: {
            _this.Exp = input.ReadInt32();
            break;
          }
          case 48: {
            _this.Money = input.ReadInt32();
            break;
          }
          case 56: {
            _this.Friendpoint = input.ReadInt32();
            break;
          }
          case 64: {
            _this.Dollar = input.ReadInt32();
            break;
          }
          case 72: {
            _this.Power = input.ReadInt32();
            break;
          }
          case 80: {
            _this.Leadership = input.ReadInt32();
            break;
          }
          case 88: {
            _this.NoReadMail = input.ReadInt32();
            break;
          }
          case 96: {
            _this.BagCapacity = input.ReadInt32();
            break;
          }
          case 106: {
            // Tag 106 is 13<<3 | 2. Each occurrence decodes into a new DropBag that is appended,
            // so repeated records build the list.
            global::game.message.DropBag subBuilder = new global::game.message.DropBag();
            input.ReadMessage(subBuilder);
            _this.AddBeforeDrops(subBuilder);
            break;
          }
          case 114: {
            // Tag 114 is 14<<3 | 2. A second occurrence in the input replaces the whole earlier
            // DataBattle instead of merging into it.
            global::game.message.DataBattle subBuilder = new global::game.message.DataBattle();
            input.ReadMessage(subBuilder);
            _this.LastBattleData = subBuilder;
            break;
          }
          case 120: {
            _this.FreeCD = input.ReadInt32();
            break;
          }
          case 128: {
            // Tag 128 is 16<<3 with wire type 0. It arrives as two bytes, and ReadTag returns the
            // decoded value.
            _this.Powertime = input.ReadInt32();
            break;
          }
          case 136: {
            _this.LuckyPoint = input.ReadInt32();
            break;
          }
          case 144: {
            _this.NoGetQuest = input.ReadInt32();
            break;
          }
          case 152: {
            _this.FriendNumMax = input.ReadInt32();
            break;
          }
          case 160: {
            _this.PurchaseDollar = input.ReadInt32();
            break;
          }
          case 168: {
            _this.DaysAfterFirstLogin = input.ReadInt32();
            break;
          }
          case 176: {
            _this.Finish_step = input.ReadInt32();
            break;
          }
          case 184: {
            _this.FreeCDLow = input.ReadInt32();
            break;
          }
          case 192: {
            _this.FreeCDHigh = input.ReadInt32();
            break;
          }
          case 200: {
            _this.GuaguaFree = input.ReadInt32();
            break;
          }
          case 208: {
            // Tag 208 is 26<<3 with wire type 0, read as a 64-bit varint.
            _this.TimeSec = input.ReadInt64();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // Fails at the first DropBag whose own check fails; an empty list passes.
      foreach (global::game.message.DropBag element in beforeDropsList) {
        if (!element.IsInitialized()) return false;
      }
      // The default battle instance is checked only after SetLastBattleData has run, matching the
      // rule that an unset battle is never written.
      if (HasLastBattleData) {
        if (!LastBattleData.IsInitialized()) return false;
      }
      return true;
    }
  }
}
