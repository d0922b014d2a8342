/*
 * Carries ten optional 32-bit integer values as a protocol buffer message, numbered 1 to 10. Each
 * value has a presence flag that only its setter raises, and the property setter goes through the
 * matching Set method, which also discards the cached encoded size. SerializedSize adds up the
 * bytes of the present fields and caches the total, WriteTo emits the present fields in
 * field-number order, and MergeFrom reads tags from a coded stream until it ends, setting each
 * recognised field and skipping the rest.
 */
namespace game.message {
  /// <summary>Domination state on entering the activity.</summary>
  [global::System.Serializable]
  public class SCDominnation : PacketDistributed {
    public const int lastGodStarFieldNumber = 1;
    /// <summary>
    /// Presence flag for field 1; it stays false until a value is set, so a default 0 is not
    /// written, while an explicitly set 0 is.
    /// </summary>
    private bool hasLastGodStar;
    private int lastGodStar_;
    public bool HasLastGodStar {
      get {
        return hasLastGodStar;
      }
    }
    public int LastGodStar {
      get {
        return lastGodStar_;
      }
      set {
        SetLastGodStar(value);
      }
    }
    /// <summary>
    /// Every Set method here follows the same order: raise the flag, store the value, then reset
    /// the size cache to -1 so the next SerializedSize reflects the change.
    /// </summary>
    public void SetLastGodStar(int value) {
      hasLastGodStar = true;
      lastGodStar_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Field 2; its varint tag on the wire is 2 &lt;&lt; 3 = 16, the value matched in MergeFrom.
    /// </summary>
    public const int addBonusFieldNumber = 2;
    private bool hasAddBonus;
    private int addBonus_;
    public bool HasAddBonus {
      get {
        return hasAddBonus;
      }
    }
    public int AddBonus {
      get {
        return addBonus_;
      }
      set {
        SetAddBonus(value);
      }
    }
    public void SetAddBonus(int value) {
      hasAddBonus = true;
      addBonus_ = value;
      memoizedSerializedSize = -1;
    }

    public const int domMaxBattleCountFieldNumber = 3;
    private bool hasDomMaxBattleCount;
    private int domMaxBattleCount_;
    public bool HasDomMaxBattleCount {
      get {
        return hasDomMaxBattleCount;
      }
    }
    public int DomMaxBattleCount {
      get {
        return domMaxBattleCount_;
      }
      set {
        SetDomMaxBattleCount(value);
      }
    }
    public void SetDomMaxBattleCount(int value) {
      hasDomMaxBattleCount = true;
      domMaxBattleCount_ = value;
      memoizedSerializedSize = -1;
    }

    public const int domCountFieldNumber = 4;
    private bool hasDomCount;
    private int domCount_;
    public bool HasDomCount {
      get {
        return hasDomCount;
      }
    }
    public int DomCount {
      get {
        return domCount_;
      }
      set {
        SetDomCount(value);
      }
    }
    public void SetDomCount(int value) {
      hasDomCount = true;
      domCount_ = value;
      memoizedSerializedSize = -1;
    }

    public const int domMaxCurrentBattleCountFieldNumber = 5;
    private bool hasDomMaxCurrentBattleCount;
    private int domMaxCurrentBattleCount_;
    public bool HasDomMaxCurrentBattleCount {
      get {
        return hasDomMaxCurrentBattleCount;
      }
    }
    public int DomMaxCurrentBattleCount {
      get {
        return domMaxCurrentBattleCount_;
      }
      set {
        SetDomMaxCurrentBattleCount(value);
      }
    }
    public void SetDomMaxCurrentBattleCount(int value) {
      hasDomMaxCurrentBattleCount = true;
      domMaxCurrentBattleCount_ = value;
      memoizedSerializedSize = -1;
    }

    public const int domMaxBattleStarFieldNumber = 6;
    private bool hasDomMaxBattleStar;
    private int domMaxBattleStar_;
    public bool HasDomMaxBattleStar {
      get {
        return hasDomMaxBattleStar;
      }
    }
    public int DomMaxBattleStar {
      get {
        return domMaxBattleStar_;
      }
      set {
        SetDomMaxBattleStar(value);
      }
    }
    public void SetDomMaxBattleStar(int value) {
      hasDomMaxBattleStar = true;
      domMaxBattleStar_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Fields 7, 8 and 9 are three separate optional values with no link between them in this
    /// class; each is set, counted and written on its own.
    /// </summary>
    public const int domAddedBonus0FieldNumber = 7;
    private bool hasDomAddedBonus0;
    private int domAddedBonus0_;
    public bool HasDomAddedBonus0 {
      get {
        return hasDomAddedBonus0;
      }
    }
    public int DomAddedBonus0 {
      get {
        return domAddedBonus0_;
      }
      set {
        SetDomAddedBonus0(value);
      }
    }
    public void SetDomAddedBonus0(int value) {
      hasDomAddedBonus0 = true;
      domAddedBonus0_ = value;
      memoizedSerializedSize = -1;
    }

    public const int domAddedBonus1FieldNumber = 8;
    private bool hasDomAddedBonus1;
    private int domAddedBonus1_;
    public bool HasDomAddedBonus1 {
      get {
        return hasDomAddedBonus1;
      }
    }
    public int DomAddedBonus1 {
      get {
        return domAddedBonus1_;
      }
      set {
        SetDomAddedBonus1(value);
      }
    }
    public void SetDomAddedBonus1(int value) {
      hasDomAddedBonus1 = true;
      domAddedBonus1_ = value;
      memoizedSerializedSize = -1;
    }

    public const int domAddedBonus2FieldNumber = 9;
    private bool hasDomAddedBonus2;
    private int domAddedBonus2_;
    public bool HasDomAddedBonus2 {
      get {
        return hasDomAddedBonus2;
      }
    }
    public int DomAddedBonus2 {
      get {
        return domAddedBonus2_;
      }
      set {
        SetDomAddedBonus2(value);
      }
    }
    public void SetDomAddedBonus2(int value) {
      hasDomAddedBonus2 = true;
      domAddedBonus2_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Field 10 is the highest number here; its tag 80 still fits in one byte, so each tag in this
    /// message costs a single byte.
    /// </summary>
    public const int remainStarFieldNumber = 10;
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

    /// <summary>
    /// Cached encoded length; -1 means not yet computed or reset by a setter. A computed size of 0,
    /// when no field is present, is cached like any other value.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      // Each present field costs one tag byte plus its varint: LastGodStar = 3 gives 2 bytes, 300
      // gives 3, and any negative value gives 11 because negative int32 values are sign-extended
      // to ten bytes.
      if (HasLastGodStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, LastGodStar);
      }
      if (HasAddBonus) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, AddBonus);
      }
      if (HasDomMaxBattleCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, DomMaxBattleCount);
      }
      if (HasDomCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, DomCount);
      }
      if (HasDomMaxCurrentBattleCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, DomMaxCurrentBattleCount);
      }
      if (HasDomMaxBattleStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, DomMaxBattleStar);
      }
      if (HasDomAddedBonus0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, DomAddedBonus0);
      }
      if (HasDomAddedBonus1) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, DomAddedBonus1);
      }
      if (HasDomAddedBonus2) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, DomAddedBonus2);
      }
      if (HasRemainStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(10, RemainStar);
      }
      // Example: with only fields 1 and 10 set, to 5 and 1000, the total is 2 + 3 = 5.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // The size is computed first, which fills the cache; the fields are then written in the same
      // order and under the same conditions as they were counted, so the bytes written match
      // SerializedSize.
      int size = SerializedSize();
      if (HasLastGodStar) {
        output.WriteInt32(1, LastGodStar);
      }
      if (HasAddBonus) {
        output.WriteInt32(2, AddBonus);
      }
      if (HasDomMaxBattleCount) {
        output.WriteInt32(3, DomMaxBattleCount);
      }
      if (HasDomCount) {
        output.WriteInt32(4, DomCount);
      }
      if (HasDomMaxCurrentBattleCount) {
        output.WriteInt32(5, DomMaxCurrentBattleCount);
      }
      if (HasDomMaxBattleStar) {
        output.WriteInt32(6, DomMaxBattleStar);
      }
      if (HasDomAddedBonus0) {
        output.WriteInt32(7, DomAddedBonus0);
      }
      if (HasDomAddedBonus1) {
        output.WriteInt32(8, DomAddedBonus1);
      }
      if (HasDomAddedBonus2) {
        output.WriteInt32(9, DomAddedBonus2);
      }
      if (HasRemainStar) {
        output.WriteInt32(10, RemainStar);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      // Values are written into _base, not into this instance, and _base is what is returned;
      // passing any other PacketDistributed type throws InvalidCastException at this cast.
      SCDominnation _this = (SCDominnation) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          // ReadTag yields 0 at the end of input, and this is the only way out of the loop.
          case 0: {
            return _this;
          }
          // Unknown field numbers, and known numbers sent with an unexpected wire type (for
          // example field 1 as tag 9, a fixed64), are skipped rather than rejected.
          default: {
            input.SkipField();
            break;
          }
          // A field seen more than once keeps the last value read, since each case just calls the
          // setter.
          case 8: {
            _this.LastGodStar = input.ReadInt32();
            break;
          }
          case 16: {
            _this.AddBonus = input.ReadInt32();
            break;
          }
          case 24: {
            _this.DomMaxBattleCount = input.ReadInt32();
            break;
          }
          case 32: {
            _this.DomCount = input.ReadInt32();
            break;
          }
          case 40: {
            _this.DomMaxCurrentBattleCount = input.ReadInt32();
            break;
          }
          case 48: {
            _this.DomMaxBattleStar = input.ReadInt32();
            break;
          }
          case 56: {
            _this.DomAddedBonus0 = input.ReadInt32();
            break;
          }
          case 64: {
            _this.DomAddedBonus1 = input.ReadInt32();
            break;
          }
          case 72: {
            _this.DomAddedBonus2 = input.ReadInt32();
            break;
          }
          // Tag 80 is field 10 << 3 with varint wire type.
          case 80: {
            _this.RemainStar = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// No field is required and there are no nested messages, so every state counts as initialized.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
  }
}
