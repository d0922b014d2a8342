/*
 * Converts a set of message classes to and from the Protocol Buffers wire format; each derives
 * from PacketDistributed and keeps its fields behind presence flags. Every setter marks its field
 * present and clears a cached byte count, which SerializedSize refills by summing the encoded size
 * of each present field. WriteTo emits those same fields in ascending field-number order, and
 * MergeFrom reads tags from a CodedInputStream into an existing instance until the stream reports
 * tag 0, skipping tags it does not list. ProductInfo is the one nested type, carried by three list
 * messages that hand sizing, writing and validity checks to each entry.
 */
namespace game.message {
  /// <summary>
  /// Carries nine scalar fields numbered 1 to 9 plus a repeated integer list as field 10. None of
  /// them is required, so IsInitialized always returns true.
  /// </summary>
  [System.Serializable]
  public class PVPUserBaseData : PacketDistributed  {

    #region Nested types
    #endregion

    #region Extensions
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    /// <summary>
    /// Set to true only by SetNGuid, including when MergeFrom reads tag 8. Presence, not the value,
    /// decides whether field 1 is sized and written, so a guid explicitly set to 0 is still sent.
    /// </summary>
    private bool hasNGuid;
    /// <summary>
    /// Encoded as an int64 varint, so a negative value takes the full ten bytes.
    /// </summary>
    private long nGuid_;
    /// <summary>
    /// Field numbers feed the tag arithmetic: tag = number &lt;&lt; 3 | wire type, so field 1 as a
    /// varint (type 0) appears as tag 8 in MergeFrom.
    /// </summary>
    public const int nGuidFieldNumber = 1;

    private bool hasName;
    /// <summary>
    /// Starts as an empty string so Name does not return null before a value arrives; HasName stays
    /// false until SetName runs.
    /// </summary>
    private string name_ = "";
    /// <summary>
    /// Strings use wire type 2 (length-delimited), so field 2 appears as tag 18 (2 &lt;&lt; 3 | 2).
    /// </summary>
    public const int nameFieldNumber = 2;

    private bool hasNTempleID;
    private int nTempleID_;
    public const int nTempleIDFieldNumber = 3;

    private bool hasNLevel;
    private int nLevel_;
    public const int nLevelFieldNumber = 4;

    private bool hasNRank;
    private int nRank_;
    public const int nRankFieldNumber = 5;

    private bool hasNFight;
    private int nFight_;
    public const int nFightFieldNumber = 6;

    private bool hasSkill_level;
    private int skill_level_;
    public const int skill_levelFieldNumber = 7;

    private bool hasAdd_quality_att;
    private int add_quality_att_;
    public const int add_quality_attFieldNumber = 8;

    private bool hasAdd_quality_hp;
    private int add_quality_hp_;
    public const int add_quality_hpFieldNumber = 9;

    /// <summary>
    /// Repeated field with no presence flag: its element count alone decides what is sized and
    /// written. Elements keep the order in which AddCardId appended them.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<int> cardId_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();
    /// <summary>
    /// Field 10 as a varint gives tag 80, which fits in one byte; SerializedSize relies on that by
    /// charging one byte per element for the tag.
    /// </summary>
    public const int cardIdFieldNumber = 10;

    /// <summary>
    /// Holds -1 until SerializedSize first runs, and after that it caches the result. Each setter and
    /// AddCardId clears it.
    /// </summary>
    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    /// <summary>
    /// Fields start absent and the size cache starts at -1, so a new instance sizes to zero bytes.
    /// </summary>
    public PVPUserBaseData() {}

    #endregion

    #region Properties
    public bool HasNGuid {
      get { return hasNGuid; }
    }
    public long NGuid {
      get { return nGuid_; }
      set { SetNGuid(value); }
    }
    /// <summary>
    /// Marks the field present and drops the cached size, since the new value's varint may differ
    /// in length; without the reset SerializedSize would keep returning the old count.
    /// </summary>
    public void SetNGuid(long value) {
      hasNGuid = true;
      nGuid_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasName {
      get { return hasName; }
    }
    public string Name {
      get { return name_; }
      set { SetName(value); }
    }
    /// <summary>
    /// The string is stored as given, with no check here; its byte length is measured only when
    /// SerializedSize runs.
    /// </summary>
    public void SetName(string value) {
      hasName = true;
      name_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasNTempleID {
      get { return hasNTempleID; }
    }
    public int NTempleID {
      get { return nTempleID_; }
      set { SetNTempleID(value); }
    }
    public void SetNTempleID(int value) {
      hasNTempleID = true;
      nTempleID_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasNLevel {
      get { return hasNLevel; }
    }
    public int NLevel {
      get { return nLevel_; }
      set { SetNLevel(value); }
    }
    /// <summary>
    /// Setting 0 still counts: with HasNLevel true the field costs two bytes, one for tag 32 and
    /// one for the zero varint.
    /// </summary>
    public void SetNLevel(int value) {
      hasNLevel = true;
      nLevel_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasNRank {
      get { return hasNRank; }
    }
    public int NRank {
      get { return nRank_; }
      set { SetNRank(value); }
    }
    public void SetNRank(int value) {
      hasNRank = true;
      nRank_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasNFight {
      get { return hasNFight; }
    }
    public int NFight {
      get { return nFight_; }
      set { SetNFight(value); }
    }
    public void SetNFight(int value) {
      hasNFight = true;
      nFight_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasSkill_level {
      get { return hasSkill_level; }
    }
    public int Skill_level {
      get { return skill_level_; }
      set { SetSkill_level(value); }
    }
    public void SetSkill_level(int value) {
      hasSkill_level = true;
      skill_level_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasAdd_quality_att {
      get { return hasAdd_quality_att; }
    }
    public int Add_quality_att {
      get { return add_quality_att_; }
      set { SetAdd_quality_att(value); }
    }
    public void SetAdd_quality_att(int value) {
      hasAdd_quality_att = true;
      add_quality_att_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasAdd_quality_hp {
      get { return hasAdd_quality_hp; }
    }
    public int Add_quality_hp {
      get { return add_quality_hp_; }
      set { SetAdd_quality_hp(value); }
    }
    public void SetAdd_quality_hp(int value) {
      hasAdd_quality_hp = true;
      add_quality_hp_ = value;
      memoizedSerializedSize = -1;
    }
    
    /// <summary>
    /// Read-only list for callers; appending goes through AddCardId so the size cache is cleared
    /// together with the change.
    /// </summary>
    public System.Collections.Generic.IList<int> cardIdList {
      get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly(cardId_); }
    }
    public int cardIdCount {
      get { return cardId_.Count; }
    }
    /// <summary>
    /// The index is passed straight to the list, so an out-of-range index fails there rather than
    /// yielding a default.
    /// </summary>
    public int GetCardId(int index) {
      return cardId_[index];
    }
    /// <summary>
    /// Duplicates are kept; each call appends one more element and one more tag-plus-value pair on
    /// the wire.
    /// </summary>
    public void AddCardId(int value) {
        cardId_.Add(value);
        memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Returns the cached count when it is not -1; otherwise sums each present field's
    /// tag-and-value size, adds the card list and stores the total. Example: NGuid 300 costs 3
    /// bytes (tag plus a two-byte varint) and Name "abc" costs 5 (tag, length 3, three bytes),
    /// giving 8 with nothing else set.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (HasNGuid) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, NGuid);
        }
        if (HasName) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Name);
        }
        if (HasNTempleID) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, NTempleID);
        }
        if (HasNLevel) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, NLevel);
        }
        if (HasNRank) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, NRank);
        }
        if (HasNFight) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, NFight);
        }
        if (HasSkill_level) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, Skill_level);
        }
        if (HasAdd_quality_att) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, Add_quality_att);
        }
        if (HasAdd_quality_hp) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, Add_quality_hp);
        }
        {
          // The list goes out unpacked, one tag per element, so the value bytes are summed first
          // and one tag byte per element is added after. Ids 5 and 200 give 1 + 2 = 3 value bytes
          // plus 2 tag bytes, 5 in all.
          int dataSize = 0;
          foreach (int element in cardIdList) {
            dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
          }
          size += dataSize;
          // The factor 1 is the one-byte size of tag 80; a field number above 15 would give a
          // two-byte tag and this count would no longer match what WriteTo emits.
          size += 1 * cardId_.Count; 
        }
        
        memoizedSerializedSize = size;
        return size;
    }
    /// <summary>
    /// Writes present fields in ascending field number using the same checks as SerializedSize, so
    /// the bytes produced match the size it reports; the opening call also fills the cache.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasNGuid) {
        output.WriteInt64(1, NGuid);
      }
      if (HasName) {
        output.WriteString(2, Name);
      }
      if (HasNTempleID) {
        output.WriteInt32(3, NTempleID);
      }
      if (HasNLevel) {
        output.WriteInt32(4, NLevel);
      }
      if (HasNRank) {
        output.WriteInt32(5, NRank);
      }
      if (HasNFight) {
        output.WriteInt32(6, NFight);
      }
      if (HasSkill_level) {
        output.WriteInt32(7, Skill_level);
      }
      if (HasAdd_quality_att) {
        output.WriteInt32(8, Add_quality_att);
      }
      if (HasAdd_quality_hp) {
        output.WriteInt32(9, Add_quality_hp);
      }
      // Each id goes out as its own tag-80 varint entry, matching the per-element tag byte counted
      // in SerializedSize.
      if (cardId_.Count > 0) {
        foreach (int element in cardIdList) {
          output.WriteInt32(cardIdFieldNumber, element);
        }
      }
    }
    
    /// <summary>
    /// Fills the instance passed as _base, not this, and returns it; _base must be a
    /// PVPUserBaseData or the cast throws. Scalars read later overwrite earlier ones, while card
    /// ids accumulate on top of any already present.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PVPUserBaseData _this = (PVPUserBaseData)_base;
      while (true) {
        // ReadTag yields 0 at the end of the input, and that is the only way out of the loop.
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            // Consumes an unlisted field's bytes and carries on with the next tag, so unknown
            // fields do not stop decoding.
            input.SkipField();
            break;
          }
          case 8: {
            // Goes through the property setter, so the presence flag is set and the size cache
            // cleared just as for a caller's assignment.
            _this.NGuid = input.ReadInt64();
            break;
          }
          case 18: {
            _this.Name = input.ReadString();
            break;
          }
          case 24: {
            _this.NTempleID = input.ReadInt32();
            break;
          }
          case 32: {
            _this.NLevel = input.ReadInt32();
            break;
          }
          case 40: {
            _this.NRank = input.ReadInt32();
            break;
          }
          case 48: {
            _this.NFight = input.ReadInt32();
            break;
          }
          case 56: {
            _this.Skill_level = input.ReadInt32();
            break;
          }
          case 64: {
            _this.Add_quality_att = input.ReadInt32();
            break;
          }
          case 72: {
            _this.Add_quality_hp = input.ReadInt32();
            break;
          }
          case 80: {
            // Each tag-80 entry appends one id, so a list of n ids arrives as n separate entries.
            _this.AddCardId(input.ReadInt32());
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// Always true: the class has no required fields and no nested messages to check.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
    #endregion
  }
  /// <summary>
  /// One item record with seven fields numbered 1 to 7; IsInitialized demands the first six and
  /// lets the seventh, GoodDec, be absent. The three list messages below embed it as
  /// length-delimited entries.
  /// </summary>
  [System.Serializable]
  public class ProductInfo : PacketDistributed  {

    #region Nested types
    #endregion

    #region Extensions
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    /// <summary>
    /// Required by IsInitialized; the flag is set only through SetGoodsId, directly or via tag 8 in
    /// MergeFrom.
    /// </summary>
    private bool hasGoodsId;
    private int goodsId_;
    public const int goodsIdFieldNumber = 1;

    private bool hasProductId;
    /// <summary>
    /// Reads as an empty string while absent; IsInitialized checks the flag rather than the text.
    /// </summary>
    private string productId_ = "";
    public const int productIdFieldNumber = 2;

    private bool hasGoodsIcon;
    private string goodsIcon_ = "";
    public const int goodsIconFieldNumber = 3;

    private bool hasGoodsNumber;
    private int goodsNumber_;
    public const int goodsNumberFieldNumber = 4;

    private bool hasGoodsPrice;
    /// <summary>
    /// Held as text, so it is sized and written with the string routines; tag 42 is field 5 with
    /// wire type 2.
    /// </summary>
    private string goodsPrice_ = "";
    public const int goodsPriceFieldNumber = 5;

    private bool hasGoodsName;
    private string goodsName_ = "";
    public const int goodsNameFieldNumber = 6;

    private bool hasGoodDec;
    /// <summary>
    /// The only field IsInitialized does not require.
    /// </summary>
    private string goodDec_ = "";
    public const int goodDecFieldNumber = 7;

    /// <summary>
    /// Holds -1 until the first size query, after which it caches the size. Setters clear it.
    /// </summary>
    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    /// <summary>
    /// All presence flags start false and the cache at -1.
    /// </summary>
    public ProductInfo() {}

    #endregion

    #region Properties
    public bool HasGoodsId {
      get { return hasGoodsId; }
    }
    public int GoodsId {
      get { return goodsId_; }
      set { SetGoodsId(value); }
    }
    /// <summary>
    /// Marks presence and resets this entry's cache; a list message holding this entry is not told,
    /// and its own cache is cleared only by its AddProduct.
    /// </summary>
    public void SetGoodsId(int value) {
      hasGoodsId = true;
      goodsId_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasProductId {
      get { return hasProductId; }
    }
    public string ProductId {
      get { return productId_; }
      set { SetProductId(value); }
    }
    public void SetProductId(string value) {
      hasProductId = true;
      productId_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasGoodsIcon {
      get { return hasGoodsIcon; }
    }
    public string GoodsIcon {
      get { return goodsIcon_; }
      set { SetGoodsIcon(value); }
    }
    public void SetGoodsIcon(string value) {
      hasGoodsIcon = true;
      goodsIcon_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasGoodsNumber {
      get { return hasGoodsNumber; }
    }
    public int GoodsNumber {
      get { return goodsNumber_; }
      set { SetGoodsNumber(value); }
    }
    public void SetGoodsNumber(int value) {
      hasGoodsNumber = true;
      goodsNumber_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasGoodsPrice {
      get { return hasGoodsPrice; }
    }
    public string GoodsPrice {
      get { return goodsPrice_; }
      set { SetGoodsPrice(value); }
    }
    public void SetGoodsPrice(string value) {
      hasGoodsPrice = true;
      goodsPrice_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasGoodsName {
      get { return hasGoodsName; }
    }
    public string GoodsName {
      get { return goodsName_; }
      set { SetGoodsName(value); }
    }
    public void SetGoodsName(string value) {
      hasGoodsName = true;
      goodsName_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasGoodDec {
      get { return hasGoodDec; }
    }
    public string GoodDec {
      get { return goodDec_; }
      set { SetGoodDec(value); }
    }
    public void SetGoodDec(string value) {
      hasGoodDec = true;
      goodDec_ = value;
      memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Sums the tag-and-value size of each present field and caches it. Example: GoodsId 7 costs 2
    /// bytes and ProductId "p1" costs 4 (tag, length, two bytes), totalling 6 when nothing else is
    /// set.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (HasGoodsId) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, GoodsId);
        }
        if (HasProductId) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, ProductId);
        }
        if (HasGoodsIcon) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, GoodsIcon);
        }
        if (HasGoodsNumber) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, GoodsNumber);
        }
        if (HasGoodsPrice) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, GoodsPrice);
        }
        if (HasGoodsName) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(6, GoodsName);
        }
        if (HasGoodDec) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(7, GoodDec);
        }
        memoizedSerializedSize = size;
        return size;
    }
    /// <summary>
    /// Emits present fields in field-number order after the leading call has filled the cache.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasGoodsId) {
        output.WriteInt32(1, GoodsId);
      }
      if (HasProductId) {
        output.WriteString(2, ProductId);
      }
      if (HasGoodsIcon) {
        output.WriteString(3, GoodsIcon);
      }
      if (HasGoodsNumber) {
        output.WriteInt32(4, GoodsNumber);
      }
      if (HasGoodsPrice) {
        output.WriteString(5, GoodsPrice);
      }
      if (HasGoodsName) {
        output.WriteString(6, GoodsName);
      }
      if (HasGoodDec) {
        output.WriteString(7, GoodDec);
      }
    }
    
    /// <summary>
    /// Reads into _base until tag 0, overwriting any field that repeats; tags 8 and 32 are the two
    /// int fields, and 18, 26, 42, 50 and 58 are the five strings (field &lt;&lt; 3 | 2).
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      ProductInfo _this = (ProductInfo)_base;
      while (true) {
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            // Consumes the unlisted field and moves to the next tag.
            input.SkipField();
            break;
          }
          case 8: {
            _this.GoodsId = input.ReadInt32();
            break;
          }
          case 18: {
            _this.ProductId = input.ReadString();
            break;
          }
          case 26: {
            _this.GoodsIcon = input.ReadString();
            break;
          }
          case 32: {
            _this.GoodsNumber = input.ReadInt32();
            break;
          }
          case 42: {
            _this.GoodsPrice = input.ReadString();
            break;
          }
          case 50: {
            _this.GoodsName = input.ReadString();
            break;
          }
          case 58: {
            _this.GoodDec = input.ReadString();
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// Checks presence flags one by one and returns false at the first missing one; GoodDec is not
    /// checked, so an item without it still passes.
    /// </summary>
    public override bool IsInitialized() {
        if (!hasGoodsId) return false;
        if (!hasProductId) return false;
        if (!hasGoodsIcon) return false;
        if (!hasGoodsNumber) return false;
        if (!hasGoodsPrice) return false;
        if (!hasGoodsName) return false;
        return true;
    }
    #endregion
  }
  /// <summary>
  /// Holds a repeated list of ProductInfo entries as field 1 and nothing else.
  /// </summary>
  [System.Serializable]
  public class SC30038 : PacketDistributed  {

    #region Nested types
    #endregion

    #region Extensions
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    /// <summary>
    /// Holds each entry by reference; MergeFrom creates a fresh ProductInfo for every entry it
    /// reads.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo> product_ = new Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo>();
    public const int productFieldNumber = 1;

    /// <summary>
    /// Holds -1 until SerializedSize fills it and is cleared only by AddProduct, so entries should
    /// be fully set before this size is read; later changes inside an entry leave it as it was.
    /// </summary>
    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    public SC30038() {}

    #endregion

    #region Properties
    /// <summary>
    /// Read-only list; grow it with AddProduct so the cached size is dropped.
    /// </summary>
    public System.Collections.Generic.IList<ProductInfo> productList {
      get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly(product_); }
    }
    public int productCount {
      get { return product_.Count; }
    }
    public ProductInfo GetProduct(int index) {
      return product_[index];
    }
    public void AddProduct(ProductInfo value) {
        product_.Add(value);
        memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Each entry costs its tag, a varint holding its length and its body. Example: a 20-byte entry
    /// adds 1 + 1 + 20 = 22, and a 200-byte entry adds 1 + 2 + 200 = 203, since lengths of 128 and
    /// over need a second varint byte.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        foreach (ProductInfo element in productList) {
          int len = element.SerializedSize();
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) len) + len;
        }
        memoizedSerializedSize = size;
        return size;
    }
    /// <summary>
    /// Writes tag 10 (field 1, length-delimited), then the entry's byte length, then the entry
    /// itself; the length must equal what the entry writes, or a reader would misframe the rest of
    /// the stream.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (ProductInfo element in productList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }
    
    /// <summary>
    /// Each tag-10 entry is read into a new ProductInfo and appended, so repeated entries
    /// accumulate in arrival order on top of any already in _base.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC30038 _this = (SC30038)_base;
      while (true) {
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            ProductInfo subBuilder = new ProductInfo();
            input.ReadMessage(subBuilder);
            _this.AddProduct(subBuilder);
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// True only if every entry passes its own check; an empty list passes.
    /// </summary>
    public override bool IsInitialized() {
        foreach (ProductInfo element in productList) {
          if (!element.IsInitialized()) return false;
        }
        return true;
    }
    #endregion
  }
  /// <summary>
  /// Four fields numbered 1 to 4, Result, GoodsId and PlayerDollar as int32 and OrderId as a
  /// string, all required by IsInitialized.
  /// </summary>
  [System.Serializable]
  public class SC30039 : PacketDistributed  {

    #region Nested types
    #endregion

    #region Extensions
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    /// <summary>
    /// Presence flag read by SerializedSize, WriteTo and IsInitialized alike.
    /// </summary>
    private bool hasResult;
    private int result_;
    public const int resultFieldNumber = 1;

    private bool hasGoodsId;
    private int goodsId_;
    public const int goodsIdFieldNumber = 2;

    private bool hasPlayerDollar;
    private int playerDollar_;
    public const int playerDollarFieldNumber = 3;

    private bool hasOrderId;
    /// <summary>
    /// Length-delimited field 4, so it arrives as tag 34 (4 &lt;&lt; 3 | 2).
    /// </summary>
    private string orderId_ = "";
    public const int orderIdFieldNumber = 4;

    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    public SC30039() {}

    #endregion

    #region Properties
    public bool HasResult {
      get { return hasResult; }
    }
    public int Result {
      get { return result_; }
      set { SetResult(value); }
    }
    /// <summary>
    /// Resets the cache; a Result of 0 set here is still written and costs two bytes.
    /// </summary>
    public void SetResult(int value) {
      hasResult = true;
      result_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasGoodsId {
      get { return hasGoodsId; }
    }
    public int GoodsId {
      get { return goodsId_; }
      set { SetGoodsId(value); }
    }
    public void SetGoodsId(int value) {
      hasGoodsId = true;
      goodsId_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasPlayerDollar {
      get { return hasPlayerDollar; }
    }
    public int PlayerDollar {
      get { return playerDollar_; }
      set { SetPlayerDollar(value); }
    }
    public void SetPlayerDollar(int value) {
      hasPlayerDollar = true;
      playerDollar_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasOrderId {
      get { return hasOrderId; }
    }
    public string OrderId {
      get { return orderId_; }
      set { SetOrderId(value); }
    }
    public void SetOrderId(string value) {
      hasOrderId = true;
      orderId_ = value;
      memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Adds each present field's size and caches the sum. Example: Result 0, GoodsId 150 and
    /// OrderId "ab" cost 2 + 3 + 4 = 9 bytes, since 150 needs a two-byte varint.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (HasResult) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Result);
        }
        if (HasGoodsId) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GoodsId);
        }
        if (HasPlayerDollar) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, PlayerDollar);
        }
        if (HasOrderId) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, OrderId);
        }
        memoizedSerializedSize = size;
        return size;
    }
    /// <summary>
    /// Same field order and presence checks as SerializedSize, so the bytes written match the
    /// cached size.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasResult) {
        output.WriteInt32(1, Result);
      }
      if (HasGoodsId) {
        output.WriteInt32(2, GoodsId);
      }
      if (HasPlayerDollar) {
        output.WriteInt32(3, PlayerDollar);
      }
      if (HasOrderId) {
        output.WriteString(4, OrderId);
      }
    }
    
    /// <summary>
    /// Tags 8, 16 and 24 are the three varint fields and 34 the string; any other tag is skipped,
    /// and a field seen twice keeps the later value.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC30039 _this = (SC30039)_base;
      while (true) {
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.Result = input.ReadInt32();
            break;
          }
          case 16: {
            _this.GoodsId = input.ReadInt32();
            break;
          }
          case 24: {
            _this.PlayerDollar = input.ReadInt32();
            break;
          }
          case 34: {
            _this.OrderId = input.ReadString();
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// All four fields are required; the first absent one returns false.
    /// </summary>
    public override bool IsInitialized() {
        if (!hasResult) return false;
        if (!hasGoodsId) return false;
        if (!hasPlayerDollar) return false;
        if (!hasOrderId) return false;
        return true;
    }
    #endregion
  }

  /// <summary>
  /// Same shape as SC30038: a repeated ProductInfo list under field 1, sized, written, read and
  /// validated the same way.
  /// </summary>
  [System.Serializable]
  public class SC30040 : PacketDistributed  {

    #region Nested types
    #endregion

    #region Extensions
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    /// <summary>
    /// Entries are appended by AddProduct and read back in that order by index or through
    /// productList.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo> product_ = new Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo>();
    public const int productFieldNumber = 1;

    /// <summary>
    /// Holds -1 until the first size query, after which it caches the size. Adding a product
    /// clears it.
    /// </summary>
    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    public SC30040() {}

    #endregion

    #region Properties
    public System.Collections.Generic.IList<ProductInfo> productList {
      get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly(product_); }
    }
    public int productCount {
      get { return product_.Count; }
    }
    public ProductInfo GetProduct(int index) {
      return product_[index];
    }
    public void AddProduct(ProductInfo value) {
        product_.Add(value);
        memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Each entry adds a one-byte tag, its length as a varint and its body; a 130-byte entry thus
    /// adds 1 + 2 + 130 = 133.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        foreach (ProductInfo element in productList) {
          int len = element.SerializedSize();
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) len) + len;
        }
        memoizedSerializedSize = size;
        return size;
    }
    /// <summary>
    /// The length prefix is each entry's cached size, which the entry's setters clear.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Fills this message's cache before the entries are walked.
      int size = SerializedSize();
      foreach (ProductInfo element in productList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }
    
    /// <summary>
    /// Appends a new ProductInfo per tag-10 entry and removes none already in _base, so merging the
    /// same input twice doubles the list.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC30040 _this = (SC30040)_base;
      while (true) {
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            ProductInfo subBuilder = new ProductInfo();
            input.ReadMessage(subBuilder);
            _this.AddProduct(subBuilder);
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// An empty list counts as initialized; otherwise each entry needs its six required fields.
    /// </summary>
    public override bool IsInitialized() {
        foreach (ProductInfo element in productList) {
          if (!element.IsInitialized()) return false;
        }
        return true;
    }
    #endregion
  }
  /// <summary>
  /// Same four fields and rules as SC30039: int32 fields 1 to 3 and a string OrderId as field 4,
  /// all required.
  /// </summary>
  [System.Serializable]
  public class SC30041 : PacketDistributed  {

    #region Nested types
    #endregion

    #region Extensions
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    /// <summary>
    /// Field 1, read from tag 8 and set only through SetResult.
    /// </summary>
    private bool hasResult;
    private int result_;
    public const int resultFieldNumber = 1;

    private bool hasGoodsId;
    private int goodsId_;
    public const int goodsIdFieldNumber = 2;

    private bool hasPlayerDollar;
    private int playerDollar_;
    public const int playerDollarFieldNumber = 3;

    private bool hasOrderId;
    /// <summary>
    /// Empty until set; IsInitialized looks at hasOrderId, not at the text.
    /// </summary>
    private string orderId_ = "";
    public const int orderIdFieldNumber = 4;

    /// <summary>
    /// Holds -1 until the first size query, after which it caches the size. Setters reset it.
    /// </summary>
    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    public SC30041() {}

    #endregion

    #region Properties
    public bool HasResult {
      get { return hasResult; }
    }
    public int Result {
      get { return result_; }
      set { SetResult(value); }
    }
    /// <summary>
    /// Marks presence and drops the cache, as each setter in this class does.
    /// </summary>
    public void SetResult(int value) {
      hasResult = true;
      result_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasGoodsId {
      get { return hasGoodsId; }
    }
    public int GoodsId {
      get { return goodsId_; }
      set { SetGoodsId(value); }
    }
    public void SetGoodsId(int value) {
      hasGoodsId = true;
      goodsId_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasPlayerDollar {
      get { return hasPlayerDollar; }
    }
    public int PlayerDollar {
      get { return playerDollar_; }
      set { SetPlayerDollar(value); }
    }
    public void SetPlayerDollar(int value) {
      hasPlayerDollar = true;
      playerDollar_ = value;
      memoizedSerializedSize = -1;
    }
    
    public bool HasOrderId {
      get { return hasOrderId; }
    }
    public string OrderId {
      get { return orderId_; }
      set { SetOrderId(value); }
    }
    public void SetOrderId(string value) {
      hasOrderId = true;
      orderId_ = value;
      memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Example: Result 1, GoodsId 2, PlayerDollar 300 and OrderId "x" give 2 + 2 + 3 + 3 = 10
    /// bytes.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (HasResult) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Result);
        }
        if (HasGoodsId) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GoodsId);
        }
        if (HasPlayerDollar) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, PlayerDollar);
        }
        if (HasOrderId) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, OrderId);
        }
        memoizedSerializedSize = size;
        return size;
    }
    /// <summary>
    /// Writes present fields in field-number order after filling the cache.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasResult) {
        output.WriteInt32(1, Result);
      }
      if (HasGoodsId) {
        output.WriteInt32(2, GoodsId);
      }
      if (HasPlayerDollar) {
        output.WriteInt32(3, PlayerDollar);
      }
      if (HasOrderId) {
        output.WriteString(4, OrderId);
      }
    }
    
    /// <summary>
    /// Decodes into _base, which must be an SC30041; tags 8, 16, 24 and 34 map to fields 1 to 4 and
    /// any other tag is skipped.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC30041 _this = (SC30041)_base;
      while (true) {
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.Result = input.ReadInt32();
            break;
          }
          case 16: {
            _this.GoodsId = input.ReadInt32();
            break;
          }
          case 24: {
            _this.PlayerDollar = input.ReadInt32();
            break;
          }
          case 34: {
            _this.OrderId = input.ReadString();
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// Returns false at the first missing field of the four.
    /// </summary>
    public override bool IsInitialized() {
        if (!hasResult) return false;
        if (!hasGoodsId) return false;
        if (!hasPlayerDollar) return false;
        if (!hasOrderId) return false;
        return true;
    }
    #endregion
  }
  
  /// <summary>
  /// Single-field message: the int32 SendOk as field 1, required by IsInitialized.
  /// </summary>
  [System.Serializable]
  public class SC360LoginCode : PacketDistributed  {

    #region Nested types
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    private bool hasSendOk;
    private int sendOk_;
    public const int sendOkFieldNumber = 1;

    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    public SC360LoginCode() {}

    #endregion

    #region Properties
    public bool HasSendOk {
      get { return hasSendOk; }
    }
    public int SendOk {
      get { return sendOk_; }
      set { SetSendOk(value); }
    }
    /// <summary>
    /// Presence is set even for 0, so through HasSendOk a sent zero can be told apart from an
    /// absent field.
    /// </summary>
    public void SetSendOk(int value) {
      hasSendOk = true;
      sendOk_ = value;
      memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// With SendOk set the total is 2 bytes for values 0 to 127, 3 for 128 to 16383, and 11 for a
    /// negative value, whose int32 varint takes ten bytes.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (HasSendOk) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SendOk);
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasSendOk) {
        output.WriteInt32(1, SendOk);
      }
    }
    
    /// <summary>
    /// Tag 8 sets SendOk, a repeated tag 8 overwrites it, and any other tag is skipped.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC360LoginCode _this = (SC360LoginCode)_base;
      while (true) {
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.SendOk = input.ReadInt32();
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// Fails only when SendOk was never set.
    /// </summary>
    public override bool IsInitialized() {
        if (!hasSendOk) return false;
        return true;
    }
    #endregion
  }
  /// <summary>
  /// Another repeated ProductInfo list under field 1, handled the same way as SC30038 and SC30040.
  /// </summary>
  [System.Serializable]
  public class SC360ProductList : PacketDistributed  {

    #region Nested types
    #endregion

    #region Extensions
    #endregion

    #region Static variables


    #endregion

    #region Instance variables

    /// <summary>
    /// Field 1, length-delimited, so each entry arrives as tag 10.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo> product_ = new Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo>();
    public const int productFieldNumber = 1;

    private int memoizedSerializedSize = -1;

    #endregion

    #region Constructors
    public SC360ProductList() {}

    #endregion

    #region Properties
    public System.Collections.Generic.IList<ProductInfo> productList {
      get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly(product_); }
    }
    public int productCount {
      get { return product_.Count; }
    }
    public ProductInfo GetProduct(int index) {
      return product_[index];
    }
    /// <summary>
    /// Appends and clears this list's cache; the entry's own cache is left as it is.
    /// </summary>
    public void AddProduct(ProductInfo value) {
        product_.Add(value);
        memoizedSerializedSize = -1;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Each entry adds its tag byte, its length varint and its body. The result is cached and is
    /// reset when a product is added.
    /// </summary>
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        foreach (ProductInfo element in productList) {
          int len = element.SerializedSize();
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) len) + len;
        }
        memoizedSerializedSize = size;
        return size;
    }
    /// <summary>
    /// For each entry: tag 10, the entry's length as a varint, then its fields, with the entry's
    /// SerializedSize giving the length.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (ProductInfo element in productList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }
    
    /// <summary>
    /// Reads each tag-10 entry into a new ProductInfo and appends it; other tags are skipped until
    /// tag 0 ends the loop.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SC360ProductList _this = (SC360ProductList)_base;
      while (true) {
        uint tag =  input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            ProductInfo subBuilder = new ProductInfo();
            input.ReadMessage(subBuilder);
            _this.AddProduct(subBuilder);
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// Passes when the list is empty or every entry has its six required fields.
    /// </summary>
    public override bool IsInitialized() {
        foreach (ProductInfo element in productList) {
          if (!element.IsInitialized()) return false;
        }
        return true;
    }
    #endregion
  }
}
