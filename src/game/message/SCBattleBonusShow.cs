/*
 * Carries twelve optional int32 values as protocol buffers varint fields 1 to 12. Gong, Fang and
 * Xue are each paired with a star count; the rest are a remaining star count, a max battle count
 * and star, and three added bonus values. Each value has a presence flag set only by its setter,
 * so a field assigned 0 is still written while an untouched one is omitted. SerializedSize sums
 * the present fields once and caches the result until a setter clears it. WriteTo emits the
 * present fields in field-number order, and MergeFrom reads them back by tag.
 */
namespace game.message {
  /// <summary>The domination bonuses on offer with their star costs, and the day's values.</summary>
  [global::System.Serializable]
  public class SCBattleBonusShow : PacketDistributed {
    /// <summary>
    /// These field numbers must match the numbers passed in SerializedSize, in WriteTo and in the
    /// MergeFrom tags. Changing one alone breaks round trips.
    /// </summary>
    public const int gongFieldNumber = 1;
    private bool hasGong;
    /// <summary>
    /// Read this only after checking HasGong: an absent field reads as 0 and looks the same as a
    /// sent 0.
    /// </summary>
    private int gong_;
    /// <summary>
    /// True only after SetGong or the Gong setter has run, including when MergeFrom assigns it.
    /// </summary>
    public bool HasGong {
      get {
        return hasGong;
      }
    }
    public int Gong {
      get {
        return gong_;
      }
      set {
        SetGong(value);
      }
    }
    /// <summary>
    /// Marks the field present and sets the cache to -1. Nothing in this class clears the flag back
    /// to absent.
    /// </summary>
    public void SetGong(int value) {
      hasGong = true;
      gong_ = value;
      memoizedSerializedSize = -1;
    }

    public const int gongStarFieldNumber = 2;
    private bool hasGongStar;
    private int gongStar_;
    public bool HasGongStar {
      get {
        return hasGongStar;
      }
    }
    public int GongStar {
      get {
        return gongStar_;
      }
      set {
        SetGongStar(value);
      }
    }
    public void SetGongStar(int value) {
      hasGongStar = true;
      gongStar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int fangFieldNumber = 3;
    private bool hasFang;
    private int fang_;
    public bool HasFang {
      get {
        return hasFang;
      }
    }
    public int Fang {
      get {
        return fang_;
      }
      set {
        SetFang(value);
      }
    }
    public void SetFang(int value) {
      hasFang = true;
      fang_ = value;
      memoizedSerializedSize = -1;
    }

    public const int fangStarFieldNumber = 4;
    private bool hasFangStar;
    private int fangStar_;
    public bool HasFangStar {
      get {
        return hasFangStar;
      }
    }
    public int FangStar {
      get {
        return fangStar_;
      }
      set {
        SetFangStar(value);
      }
    }
    public void SetFangStar(int value) {
      hasFangStar = true;
      fangStar_ = value;
      memoizedSerializedSize = -1;
    }

    public const int xueFieldNumber = 5;
    private bool hasXue;
    private int xue_;
    public bool HasXue {
      get {
        return hasXue;
      }
    }
    public int Xue {
      get {
        return xue_;
      }
      set {
        SetXue(value);
      }
    }
    public void SetXue(int value) {
      hasXue = true;
      xue_ = value;
      memoizedSerializedSize = -1;
    }

    public const int xueStarFieldNumber = 6;
    private bool hasXueStar;
    private int xueStar_;
    public bool HasXueStar {
      get {
        return hasXueStar;
      }
    }
    public int XueStar {
      get {
        return xueStar_;
      }
      set {
        SetXueStar(value);
      }
    }
    public void SetXueStar(int value) {
      hasXueStar = true;
      xueStar_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// RemainStar has no paired value field, unlike the star fields 2, 4 and 6 that follow Gong,
    /// Fang and Xue.
    /// </summary>
    public const int remainStarFieldNumber = 7;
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

    public const int domMaxBattleCountFieldNumber = 8;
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

    public const int domMaxBattleStarFieldNumber = 9;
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
    /// The three added bonus values occupy fields 10 to 12. Their tags 80, 88 and 96 still fit in
    /// one byte.
    /// </summary>
    public const int domAddedBonus0FieldNumber = 10;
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

    public const int domAddedBonus1FieldNumber = 11;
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

    public const int domAddedBonus2FieldNumber = 12;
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
    /// Cached byte count, where -1 means stale. Every setter in this class resets it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      // Only present fields add bytes, so an empty message has size 0.
      if (HasGong) {
        // Each field adds a one-byte tag (field numbers up to 15 fit in one byte) plus its varint.
        // Gong 5 takes 2 bytes and 1000 takes 3. Any negative value takes 11, because an int32 is
        // sign-extended to a ten-byte varint.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Gong);
      }
      if (HasGongStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GongStar);
      }
      if (HasFang) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Fang);
      }
      if (HasFangStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, FangStar);
      }
      if (HasXue) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, Xue);
      }
      if (HasXueStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, XueStar);
      }
      if (HasRemainStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, RemainStar);
      }
      if (HasDomMaxBattleCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, DomMaxBattleCount);
      }
      if (HasDomMaxBattleStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, DomMaxBattleStar);
      }
      if (HasDomAddedBonus0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(10, DomAddedBonus0);
      }
      if (HasDomAddedBonus1) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(11, DomAddedBonus1);
      }
      if (HasDomAddedBonus2) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(12, DomAddedBonus2);
      }
      // Stores the total so that later calls, including the one in WriteTo, return it without
      // recomputing.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Calls SerializedSize first so the total is cached before writing.
      int size = SerializedSize();
      // Fields go out in ascending field-number order, so equal content always produces the same
      // bytes.
      if (HasGong) {
        output.WriteInt32(1, Gong);
      }
      if (HasGongStar) {
        output.WriteInt32(2, GongStar);
      }
      if (HasFang) {
        output.WriteInt32(3, Fang);
      }
      if (HasFangStar) {
        output.WriteInt32(4, FangStar);
      }
      if (HasXue) {
        output.WriteInt32(5, Xue);
      }
      if (HasXueStar) {
        output.WriteInt32(6, XueStar);
      }
      if (HasRemainStar) {
        output.WriteInt32(7, RemainStar);
      }
      if (HasDomMaxBattleCount) {
        output.WriteInt32(8, DomMaxBattleCount);
      }
      if (HasDomMaxBattleStar) {
        output.WriteInt32(9, DomMaxBattleStar);
      }
      if (HasDomAddedBonus0) {
        output.WriteInt32(10, DomAddedBonus0);
      }
      if (HasDomAddedBonus1) {
        output.WriteInt32(11, DomAddedBonus1);
      }
      if (HasDomAddedBonus2) {
        output.WriteInt32(12, DomAddedBonus2);
      }
    }

    /// <summary>
    /// Casts _base to this type, so passing another PacketDistributed subclass throws
    /// InvalidCastException. Values are written into _base, which is also what is returned.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCBattleBonusShow _this = (SCBattleBonusShow) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          // A zero tag means the end of input; the loop ends with whatever fields were read.
          // Fields absent from the stream keep their earlier values.
          case 0: {
            return _this;
          }
          // The cases match whole tag values, so any other tag is skipped. That includes a known
          // field number sent with an unexpected wire type.
          default: {
            input.SkipField();
            break;
          }
          // Each tag is the field number times 8 plus wire type 0: Gong is 1 << 3 = 8, up to
          // DomAddedBonus2 at 12 << 3 = 96.
          case 8: {
            // Assigning through the property calls the setter, which flags the field present and
            // clears the cached size. If a tag repeats, the last value wins.
            _this.Gong = input.ReadInt32();
            break;
          }
          case 16: {
            _this.GongStar = input.ReadInt32();
            break;
          }
          case 24: {
            _this.Fang = input.ReadInt32();
            break;
          }
          case 32: {
            _this.FangStar = input.ReadInt32();
            break;
          }
          case 40: {
            _this.Xue = input.ReadInt32();
            break;
          }
          case 48: {
            _this.XueStar = input.ReadInt32();
            break;
          }
          case 56: {
            _this.RemainStar = input.ReadInt32();
            break;
          }
          case 64: {
            _this.DomMaxBattleCount = input.ReadInt32();
            break;
          }
          case 72: {
            _this.DomMaxBattleStar = input.ReadInt32();
            break;
          }
          case 80: {
            _this.DomAddedBonus0 = input.ReadInt32();
            break;
          }
          case 88: {
            _this.DomAddedBonus1 = input.ReadInt32();
            break;
          }
          case 96: {
            _this.DomAddedBonus2 = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// No field is required, so any instance, even an empty one, counts as initialized.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
  }
}
