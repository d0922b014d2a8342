/*
 * Holds a battle record: four optional int fields and four repeated lists of nested messages, and
 * converts it to and from the protocol buffer wire format. Appending to a list or setting a scalar
 * clears the cached byte size. SerializedSize and WriteTo frame each nested element as a tag, a
 * length prefix and its own bytes. MergeFrom builds a fresh element for each nested tag and
 * appends it. IsInitialized checks only the nested elements.
 */
namespace game.message {
  /// <summary>One fought battle round: result, troops, turns and drops (IsWin 1 is a win).</summary>
  [global::System.Serializable]
  public class DataBattle : PacketDistributed {
    /// <summary>
    /// Read back as tag 8, that is (1 &lt;&lt; 3) | 0; IsWin, AddExp, MissionId and RoundCount are
    /// all varint ints with tags 8, 16, 24 and 32.
    /// </summary>
    public const int isWinFieldNumber = 1;
    private bool hasIsWin;
    private int isWin_;
    public bool HasIsWin {
      get {
        return hasIsWin;
      }
    }
    public int IsWin {
      get {
        return isWin_;
      }
      set {
        SetIsWin(value);
      }
    }
    /// <summary>
    /// Raises the flag and clears the cache; unlike the nested lists, scalars are not required by
    /// IsInitialized.
    /// </summary>
    public void SetIsWin(int value) {
      hasIsWin = true;
      isWin_ = value;
      memoizedSerializedSize = -1;
    }

    public const int addExpFieldNumber = 2;
    private bool hasAddExp;
    private int addExp_;
    public bool HasAddExp {
      get {
        return hasAddExp;
      }
    }
    public int AddExp {
      get {
        return addExp_;
      }
      set {
        SetAddExp(value);
      }
    }
    public void SetAddExp(int value) {
      hasAddExp = true;
      addExp_ = value;
      memoizedSerializedSize = -1;
    }

    public const int missionIdFieldNumber = 3;
    private bool hasMissionId;
    private int missionId_;
    public bool HasMissionId {
      get {
        return hasMissionId;
      }
    }
    public int MissionId {
      get {
        return missionId_;
      }
      set {
        SetMissionId(value);
      }
    }
    public void SetMissionId(int value) {
      hasMissionId = true;
      missionId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int roundCountFieldNumber = 4;
    private bool hasRoundCount;
    private int roundCount_;
    public bool HasRoundCount {
      get {
        return hasRoundCount;
      }
    }
    public int RoundCount {
      get {
        return roundCount_;
      }
      set {
        SetRoundCount(value);
      }
    }
    public void SetRoundCount(int value) {
      hasRoundCount = true;
      roundCount_ = value;
      memoizedSerializedSize = -1;
    }

    public const int selfMemberFieldNumber = 5;
    /// <summary>
    /// A repeated field: the list may hold any number of entries, including none, and each entry
    /// becomes its own tag-5 record on the wire.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataTroopMember> selfMember_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataTroopMember>();
    /// <summary>
    /// Returns a read-only view over the backing list, so callers must append through
    /// AddSelfMember, which also clears the size cache.
    /// </summary>
    public global::System.Collections.Generic.IList<global::game.message.DataTroopMember> selfMemberList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DataTroopMember>(selfMember_);
      }
    }
    public int selfMemberCount {
      get { return selfMember_.Count; }
    }
    /// <summary>
    /// index must lie in 0..selfMemberCount-1.
    /// </summary>
    public global::game.message.DataTroopMember GetSelfMember(int index) {
      return selfMember_[index];
    }
    /// <summary>
    /// Appends at the end, so the order of calls is the order written and read back.
    /// </summary>
    public void AddSelfMember(global::game.message.DataTroopMember value) {
      selfMember_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int otherMemberFieldNumber = 6;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataTroopMember> otherMember_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataTroopMember>();
    public global::System.Collections.Generic.IList<global::game.message.DataTroopMember> otherMemberList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DataTroopMember>(otherMember_);
      }
    }
    public int otherMemberCount {
      get { return otherMember_.Count; }
    }
    public global::game.message.DataTroopMember GetOtherMember(int index) {
      return otherMember_[index];
    }
    public void AddOtherMember(global::game.message.DataTroopMember value) {
      otherMember_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int turnFieldNumber = 7;
    /// <summary>
    /// Turns are written and read back in list order, so the order of AddTurn calls is kept on the
    /// wire.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataBattleTurn> turn_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataBattleTurn>();
    public global::System.Collections.Generic.IList<global::game.message.DataBattleTurn> turnList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DataBattleTurn>(turn_);
      }
    }
    public int turnCount {
      get { return turn_.Count; }
    }
    public global::game.message.DataBattleTurn GetTurn(int index) {
      return turn_[index];
    }
    public void AddTurn(global::game.message.DataBattleTurn value) {
      turn_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int winDropFieldNumber = 8;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DropBag> winDrop_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DropBag>();
    public global::System.Collections.Generic.IList<global::game.message.DropBag> winDropList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DropBag>(winDrop_);
      }
    }
    public int winDropCount {
      get { return winDrop_.Count; }
    }
    public global::game.message.DropBag GetWinDrop(int index) {
      return winDrop_[index];
    }
    public void AddWinDrop(global::game.message.DropBag value) {
      winDrop_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Adds the flagged scalars, then for every list element its tag, a varint of its length and
    /// its length; a 200-byte element in field 5 adds 1 + 2 + 200 = 203.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasIsWin) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, IsWin);
      }
      if (HasAddExp) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, AddExp);
      }
      if (HasMissionId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, MissionId);
      }
      if (HasRoundCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, RoundCount);
      }
      foreach (global::game.message.DataTroopMember element in selfMemberList) {
        // element.SerializedSize is called twice here, and the second call returns that element's
        // cached value.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(5) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      foreach (global::game.message.DataTroopMember element in otherMemberList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(6) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      foreach (global::game.message.DataBattleTurn element in turnList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(7) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      foreach (global::game.message.DropBag element in winDropList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(8) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      // Only this message's total is cached here; each element keeps its own cache.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Computing the size first fills every element's size cache, so the length prefixes written
      // below reuse those values.
      int size = SerializedSize();
      if (HasIsWin) {
        output.WriteInt32(1, IsWin);
      }
      if (HasAddExp) {
        output.WriteInt32(2, AddExp);
      }
      if (HasMissionId) {
        output.WriteInt32(3, MissionId);
      }
      if (HasRoundCount) {
        output.WriteInt32(4, RoundCount);
      }
      foreach (global::game.message.DataTroopMember element in selfMemberList) {
        // Every nested element is length-delimited, meaning a tag with wire type 2, then its byte
        // count, then its bytes. The count must equal what element.WriteTo emits, which is why it
        // is taken from the same SerializedSize.
        output.WriteTag(5, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (global::game.message.DataTroopMember element in otherMemberList) {
        output.WriteTag(6, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (global::game.message.DataBattleTurn element in turnList) {
        output.WriteTag(7, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (global::game.message.DropBag element in winDropList) {
        output.WriteTag(8, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    /// <summary>
    /// Fills and returns the DataBattle passed as _base. Scalars are overwritten by the last
    /// occurrence, while nested tags append, so merging into a populated instance keeps the entries
    /// it already had.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DataBattle _this = (DataBattle) _base;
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
            _this.IsWin = input.ReadInt32();
            break;
          }
          case 16: {
            _this.AddExp = input.ReadInt32();
            break;
          }
          case 24: {
            _this.MissionId = input.ReadInt32();
            break;
          }
          case 32: {
            _this.RoundCount = input.ReadInt32();
            break;
          }
          case 42: {
            // Tag 42 is (5 << 3) | 2. A new element is filled from the length-delimited bytes,
            // then appended, so each occurrence adds one entry.
            global::game.message.DataTroopMember subBuilder = new global::game.message.DataTroopMember();
            input.ReadMessage(subBuilder);
            _this.AddSelfMember(subBuilder);
            break;
          }
          case 50: {
            global::game.message.DataTroopMember subBuilder = new global::game.message.DataTroopMember();
            input.ReadMessage(subBuilder);
            _this.AddOtherMember(subBuilder);
            break;
          }
          case 58: {
            // Tag 58 is (7 << 3) | 2, one turn per occurrence, appended in input order.
            global::game.message.DataBattleTurn subBuilder = new global::game.message.DataBattleTurn();
            input.ReadMessage(subBuilder);
            _this.AddTurn(subBuilder);
            break;
          }
          case 66: {
            // Tag 66 is (8 << 3) | 2, one drop entry per occurrence.
            global::game.message.DropBag subBuilder = new global::game.message.DropBag();
            input.ReadMessage(subBuilder);
            _this.AddWinDrop(subBuilder);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns false at the first nested element that is incomplete. The scalar fields are never
    /// checked, and empty lists pass, so a new DataBattle reports true.
    /// </summary>
    public override bool IsInitialized() {
      foreach (global::game.message.DataTroopMember element in selfMemberList) {
        if (!element.IsInitialized()) return false;
      }
      foreach (global::game.message.DataTroopMember element in otherMemberList) {
        if (!element.IsInitialized()) return false;
      }
      foreach (global::game.message.DataBattleTurn element in turnList) {
        if (!element.IsInitialized()) return false;
      }
      foreach (global::game.message.DropBag element in winDropList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
