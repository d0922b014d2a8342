/*
 * Holds one action record as a protocol buffer message: seven integer fields, each with its own
 * presence flag, plus a repeated list of nested DataBuffInfo messages. The setters and AddBuffInfo
 * mark data present and reset the cached size. SerializedSize sums the bytes of whatever is
 * present and caches the total. WriteTo emits the same fields in field-number order, and MergeFrom
 * decodes tags into a target object until the input ends. IsInitialized checks the one required
 * field and every nested buff.
 */
namespace game.message {

  [System.Serializable]
  public class DataSingleAction : PacketDistributed {
    #region Global
    /// <summary>
    /// Field numbers match the tags in MergeFrom, where a tag is the number times 8 plus the wire
    /// type, so field 1 read as a varint arrives as tag 8.
    /// </summary>
    public const int card_idxFieldNumber = 1;
    /// <summary>
    /// The presence flag is kept apart from the value, so a field set to 0 is still written, while
    /// a field never set is left out.
    /// </summary>
    private bool hasCard_idx;
    private int card_idx_;

    public const int skillidFieldNumber = 2;
    private bool hasSkillid;
    private int skillid_;

    public const int att_valueFieldNumber = 3;
    private bool hasAtt_value;
    private int att_value_;

    public const int buffInfoFieldNumber = 4;
    /// <summary>
    /// Entries are only appended through AddBuffInfo; this class has no remove or clear.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<DataBuffInfo> buffInfo_ = new Google.ProtocolBuffers.Collections.PopsicleList<DataBuffInfo>();

    /// <summary>
    /// No field number 5 is defined here, so a tag carrying it reaches the default case in
    /// MergeFrom and is skipped.
    /// </summary>
    public const int att_typeFieldNumber = 6;
    private bool hasAtt_type;
    private int att_type_;

    public const int beCritFieldNumber = 7;
    private bool hasBeCrit;
    private int beCrit_;

    public const int cur_hpFieldNumber = 8;
    private bool hasCur_hp;
    private int cur_hp_;

    public const int heti_idxFieldNumber = 9;
    private bool hasHeti_idx;
    private int heti_idx_;
   
    #endregion
    #region Members
    /// <summary>
    /// Cached result of SerializedSize, where -1 means stale; every setter and AddBuffInfo resets
    /// it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public DataSingleAction() {
    }

    #endregion

    #region Properties
    public bool HasCard_idx {
      get { return hasCard_idx; }
    }
    public int Card_idx {
      get { return card_idx_; }
      set { SetCard_idx(value); }
    }
    /// <summary>
    /// Marks the field present even for 0, so it then counts in SerializedSize and WriteTo; nothing
    /// here clears the flag again.
    /// </summary>
    public void SetCard_idx(int value) {
      hasCard_idx = true;
      card_idx_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasSkillid {
      get { return hasSkillid; }
    }
    public int Skillid {
      get { return skillid_; }
      set { SetSkillid(value); }
    }
    public void SetSkillid(int value) {
      hasSkillid = true;
      skillid_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasAtt_value {
      get { return hasAtt_value; }
    }
    public int Att_value {
      get { return att_value_; }
      set { SetAtt_value(value); }
    }
    public void SetAtt_value(int value) {
      hasAtt_value = true;
      att_value_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Read-only view over the backing list, so changes must go through AddBuffInfo, which also
    /// resets the cached size.
    /// </summary>
    public System.Collections.Generic.IList<DataBuffInfo> buffInfoList {
      get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly(buffInfo_); }
    }
    public int buffInfoCount {
      get { return buffInfo_.Count; }
    }
    /// <summary>
    /// Indexes straight into the list; an index outside 0 to buffInfoCount - 1 throws from the
    /// list.
    /// </summary>
    public DataBuffInfo GetBuffInfo(int index) {
      return buffInfo_[index];
    }
    public void AddBuffInfo(DataBuffInfo value) {
      buffInfo_.Add(value);
      memoizedSerializedSize = -1;
    }

    public bool HasAtt_type {
      get { return hasAtt_type; }
    }
    public int Att_type {
      get { return att_type_; }
      set { SetAtt_type(value); }
    }
    public void SetAtt_type(int value) {
      hasAtt_type = true;
      att_type_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasBeCrit {
      get { return hasBeCrit; }
    }
    public int BeCrit {
      get { return beCrit_; }
      set { SetBeCrit(value); }
    }
    public void SetBeCrit(int value) {
      hasBeCrit = true;
      beCrit_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasCur_hp {
      get { return hasCur_hp; }
    }
    public int Cur_hp {
      get { return cur_hp_; }
      set { SetCur_hp(value); }
    }
    public void SetCur_hp(int value) {
      hasCur_hp = true;
      cur_hp_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasHeti_idx {
      get { return hasHeti_idx; }
    }
    public int Heti_idx {
      get { return heti_idx_; }
      set { SetHeti_idx(value); }
    }
    public void SetHeti_idx(int value) {
      hasHeti_idx = true;
      heti_idx_ = value;
      memoizedSerializedSize = -1;
    }
    #endregion
   
    /// <summary>
    /// Returns the cached value when present; otherwise each set field adds a tag byte and a
    /// varint. For example, Card_idx = 5 alone gives 1 + 1 = 2 bytes, Card_idx = 300 gives 1 + 2 =
    /// 3, and a negative int32 is sign-extended to a 10-byte varint, giving 11.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasCard_idx) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Card_idx);
      }
      if (HasSkillid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Skillid);
      }
      if (HasAtt_value) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Att_value);
      }
      // Each nested message adds a tag for field 4, a varint length prefix and its own size; a
      // 4-byte element adds 1 + 1 + 4 = 6.
      foreach(DataBuffInfo element in buffInfoList) {
        int msgSize = element.SerializedSize();
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(4) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      if (HasAtt_type) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, Att_type);
      }
      if (HasBeCrit) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, BeCrit);
      }
      if (HasCur_hp) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, Cur_hp);
      }
      if (HasHeti_idx) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, Heti_idx);
      }
      memoizedSerializedSize = size;
      return size;
    }
    /// <summary>
    /// Writes under the same conditions and in the same order that SerializedSize counts, so the
    /// two methods must change together.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // The result is discarded; the call fills the cached size of this message and of each buff
      // element before the loop below asks for them.
      int _ = SerializedSize();
      if (HasCard_idx) {
        output.WriteInt32(1, Card_idx);
      }
      if (HasSkillid) {
        output.WriteInt32(2, Skillid);
      }
      if (HasAtt_value) {
        output.WriteInt32(3, Att_value);
      }
      foreach(DataBuffInfo element in buffInfoList) {
        // Length-delimited layout: tag 34, then the element's byte length, then its bytes, which
        // is the form ReadMessage expects in MergeFrom.
        output.WriteTag(4, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint)element.SerializedSize());
        element.WriteTo(output);
      }
      if (HasAtt_type) {
        output.WriteInt32(6, Att_type);
      }
      if (HasBeCrit) {
        output.WriteInt32(7, BeCrit);
      }
      if (HasCur_hp) {
        output.WriteInt32(8, Cur_hp);
      }
      if (HasHeti_idx) {
        output.WriteInt32(9, Heti_idx);
      }
    }

    /// <summary>
    /// Decodes into _base rather than into this instance, and the cast throws if _base is another
    /// message type. Values go through the property setters, so flags are set and the cached size
    /// is reset. A repeated scalar tag overwrites the earlier value, while each tag 34 appends a
    /// new DataBuffInfo.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DataSingleAction thisBase = (DataSingleAction)_base;
      while (true) {
         uint tag = input.ReadTag();
        switch (tag) {
          // ReadTag returns 0 at the end of the input or of the enclosing length limit, which ends
          // decoding.
          case 0: {
            return thisBase;
          }
          default: {
            // Unknown tags are skipped instead of failing, including field 5 and known field
            // numbers sent with a different wire type.
            input.SkipField();
            break;
          }
          case 8: {
            thisBase.Card_idx = input.ReadInt32();
            break;
           }
          case 16: {
            thisBase.Skillid = input.ReadInt32();
            break;
           }
          case 24: {
            thisBase.Att_value = input.ReadInt32();
            break;
           }
          case 34: {
            DataBuffInfo element = new DataBuffInfo();
            input.ReadMessage(element);
            thisBase.AddBuffInfo(element);
            break;
           }
          case 48: {
            thisBase.Att_type = input.ReadInt32();
            break;
           }
          case 56: {
            thisBase.BeCrit = input.ReadInt32();
            break;
           }
          case 64: {
            thisBase.Cur_hp = input.ReadInt32();
            break;
           }
          case 72: {
            thisBase.Heti_idx = input.ReadInt32();
            break;
           }
        }
      }
    }

    /// <summary>
    /// Only card_idx is required; the other scalars may be absent. A single uninitialized buff
    /// element makes the whole message fail. Nothing in this class calls this check, so WriteTo
    /// will still emit an incomplete message.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasCard_idx) return false;
      foreach(DataBuffInfo element in buffInfoList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
