/*
 * Holds three optional integers, NHeroRank, NHeroPVPTimes and NHeroScore, as fields 1 to 3, and a
 * repeated list of PVPUserBaseData sub-messages as field 4. The setters and AddUserInfo each clear
 * the cached size. SerializedSize adds the present integers and every list entry with its length
 * prefix, and WriteTo writes in the same order. MergeFrom overwrites integers as their tags arrive
 * and appends a newly parsed entry for each field-4 tag, so parsing into a used instance keeps
 * earlier entries.
 */
namespace game.message {
  /// <summary>The PVP opponents and the player's PVP rank, times and score.</summary>
  [global::System.Serializable]
  public class SCAskPVPList : PacketDistributed {
    public const int nHeroRankFieldNumber = 1;
    /// <summary>
    /// SetNHeroRank raises this even for 0. A rank that was never set is not written and reads as
    /// 0.
    /// </summary>
    private bool hasNHeroRank;
    private int nHeroRank_;
    public bool HasNHeroRank {
      get {
        return hasNHeroRank;
      }
    }
    public int NHeroRank {
      get {
        return nHeroRank_;
      }
      set {
        SetNHeroRank(value);
      }
    }
    public void SetNHeroRank(int value) {
      hasNHeroRank = true;
      nHeroRank_ = value;
      memoizedSerializedSize = -1;
    }

    public const int nHeroPVPTimesFieldNumber = 2;
    private bool hasNHeroPVPTimes;
    private int nHeroPVPTimes_;
    public bool HasNHeroPVPTimes {
      get {
        return hasNHeroPVPTimes;
      }
    }
    public int NHeroPVPTimes {
      get {
        return nHeroPVPTimes_;
      }
      set {
        SetNHeroPVPTimes(value);
      }
    }
    public void SetNHeroPVPTimes(int value) {
      hasNHeroPVPTimes = true;
      nHeroPVPTimes_ = value;
      memoizedSerializedSize = -1;
    }

    public const int nHeroScoreFieldNumber = 3;
    private bool hasNHeroScore;
    private int nHeroScore_;
    public bool HasNHeroScore {
      get {
        return hasNHeroScore;
      }
    }
    public int NHeroScore {
      get {
        return nHeroScore_;
      }
      set {
        SetNHeroScore(value);
      }
    }
    public void SetNHeroScore(int value) {
      hasNHeroScore = true;
      nHeroScore_ = value;
      memoizedSerializedSize = -1;
    }

    public const int userInfoFieldNumber = 4;
    /// <summary>
    /// Backing list behind the read-only userInfoList view. Entries must go through AddUserInfo so
    /// that the size cache is cleared.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PVPUserBaseData> userInfo_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PVPUserBaseData>();
    public global::System.Collections.Generic.IList<global::game.message.PVPUserBaseData> userInfoList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.PVPUserBaseData>(userInfo_);
      }
    }
    public int userInfoCount {
      get { return userInfo_.Count; }
    }
    /// <summary>
    /// The index must be within 0 to userInfoCount - 1.
    /// </summary>
    public global::game.message.PVPUserBaseData GetUserInfo(int index) {
      return userInfo_[index];
    }
    public void AddUserInfo(global::game.message.PVPUserBaseData value) {
      userInfo_.Add(value);
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 means the size is not computed. Every setter and AddUserInfo reset it to -1.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasNHeroRank) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, NHeroRank);
      }
      if (HasNHeroPVPTimes) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, NHeroPVPTimes);
      }
      if (HasNHeroScore) {
        // Each present integer adds a 1-byte tag plus its varint: NHeroScore 150 adds 1 + 2 = 3.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, NHeroScore);
      }
      foreach (global::game.message.PVPUserBaseData element in userInfoList) {
        // Each entry adds its tag, a varint length and its body: an entry of 20 bytes adds 1 + 1 +
        // 20 = 22.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(4) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasNHeroRank) {
        output.WriteInt32(1, NHeroRank);
      }
      if (HasNHeroPVPTimes) {
        output.WriteInt32(2, NHeroPVPTimes);
      }
      if (HasNHeroScore) {
        output.WriteInt32(3, NHeroScore);
      }
      foreach (global::game.message.PVPUserBaseData element in userInfoList) {
        // Each entry is written as its own length-delimited field 4, one after another, which is
        // how a repeated message field appears on the wire.
        output.WriteTag(4, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCAskPVPList _this = (SCAskPVPList) _base;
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
          // Tags 8, 16 and 24 are fields 1, 2 and 3 as varints (field*8+0).
          case 8: {
            _this.NHeroRank = input.ReadInt32();
            break;
          }
          case 16: {
            _this.NHeroPVPTimes = input.ReadInt32();
            break;
          }
          case 24: {
            _this.NHeroScore = input.ReadInt32();
            break;
          }
          // Tag 34 is field 4, length-delimited (4*8+2). A new object is filled from the bytes and
          // then appended.
          case 34: {
            global::game.message.PVPUserBaseData subBuilder = new global::game.message.PVPUserBaseData();
            input.ReadMessage(subBuilder);
            _this.AddUserInfo(subBuilder);
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // The result depends only on the list entries. It returns false at the first incomplete
      // entry, and with no entries the result is true.
      foreach (global::game.message.PVPUserBaseData element in userInfoList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
