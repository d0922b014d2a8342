/*
 * Describes one troop member in a battle message: eight optional scalar fields and one optional
 * nested DropBag, each with its own presence flag. Setters set the flag and clear the memoized
 * size, so SerializedSize recomputes it on the next call. SerializedSize and WriteTo walk the
 * fields in the same order, 1 to 9, and only present ones contribute; the bag is written as a
 * length-delimited nested message. MergeFrom reads tags until the end of input, routes each known
 * tag to the matching setter and skips the rest.
 */
namespace game.message {
  /// <summary>One card of a battle troop: slot, card, state, hit points, skills and its drop.</summary>
  [global::System.Serializable]
  public class DataTroopMember : PacketDistributed {
    public const int slotIndexFieldNumber = 1;
    private bool hasSlotIndex;
    private int slotIndex_;
    public bool HasSlotIndex {
      get {
        return hasSlotIndex;
      }
    }
    public int SlotIndex {
      get {
        return slotIndex_;
      }
      set {
        SetSlotIndex(value);
      }
    }
    public void SetSlotIndex(int value) {
      hasSlotIndex = true;
      slotIndex_ = value;
      memoizedSerializedSize = -1;
    }

    public const int guidFieldNumber = 2;
    private bool hasGuid;
    /// <summary>
    /// Guid is the only 64-bit field here; it is sized, written and read with the int64 calls, so
    /// its varint can run to ten bytes.
    /// </summary>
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
    public void SetGuid(long value) {
      hasGuid = true;
      guid_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardIdFieldNumber = 3;
    private bool hasCardId;
    private int cardId_;
    public bool HasCardId {
      get {
        return hasCardId;
      }
    }
    public int CardId {
      get {
        return cardId_;
      }
      set {
        SetCardId(value);
      }
    }
    public void SetCardId(int value) {
      hasCardId = true;
      cardId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int stateFieldNumber = 4;
    private bool hasState;
    private int state_;
    public bool HasState {
      get {
        return hasState;
      }
    }
    public int State {
      get {
        return state_;
      }
      set {
        SetState(value);
      }
    }
    public void SetState(int value) {
      hasState = true;
      state_ = value;
      memoizedSerializedSize = -1;
    }

    public const int initHpFieldNumber = 5;
    private bool hasInitHp;
    private int initHp_;
    public bool HasInitHp {
      get {
        return hasInitHp;
      }
    }
    public int InitHp {
      get {
        return initHp_;
      }
      set {
        SetInitHp(value);
      }
    }
    public void SetInitHp(int value) {
      hasInitHp = true;
      initHp_ = value;
      memoizedSerializedSize = -1;
    }

    public const int commSkillIdFieldNumber = 6;
    private bool hasCommSkillId;
    private int commSkillId_;
    public bool HasCommSkillId {
      get {
        return hasCommSkillId;
      }
    }
    public int CommSkillId {
      get {
        return commSkillId_;
      }
      set {
        SetCommSkillId(value);
      }
    }
    public void SetCommSkillId(int value) {
      hasCommSkillId = true;
      commSkillId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int volSkillIdFieldNumber = 7;
    private bool hasVolSkillId;
    private int volSkillId_;
    public bool HasVolSkillId {
      get {
        return hasVolSkillId;
      }
    }
    public int VolSkillId {
      get {
        return volSkillId_;
      }
      set {
        SetVolSkillId(value);
      }
    }
    public void SetVolSkillId(int value) {
      hasVolSkillId = true;
      volSkillId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int fullscreenSkillIdFieldNumber = 8;
    private bool hasFullscreenSkillId;
    private int fullscreenSkillId_;
    public bool HasFullscreenSkillId {
      get {
        return hasFullscreenSkillId;
      }
    }
    public int FullscreenSkillId {
      get {
        return fullscreenSkillId_;
      }
      set {
        SetFullscreenSkillId(value);
      }
    }
    public void SetFullscreenSkillId(int value) {
      hasFullscreenSkillId = true;
      fullscreenSkillId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int bagFieldNumber = 9;
    private bool hasBag;
    /// <summary>
    /// The bag starts as an empty DropBag, so Bag is non-null before any set even while HasBag is
    /// false; only hasBag decides whether it is sent.
    /// </summary>
    private global::game.message.DropBag bag_ = new global::game.message.DropBag();
    public bool HasBag {
      get {
        return hasBag;
      }
    }
    public global::game.message.DropBag Bag {
      get { return bag_; }
      set {
        SetBag(value);
      }
    }
    public void SetBag(global::game.message.DropBag value) {
      hasBag = true;
      bag_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 marks the size as not yet computed, and every setter writes -1 back here. Only this
    /// class's setters reset it; editing the DropBag in place after SetBag does not.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasSlotIndex) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SlotIndex);
      }
      if (HasGuid) {
        // For example, a guid of 1,000,000 needs 20 bits, so it takes three varint bytes, plus the
        // tag, for 4.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(2, Guid);
      }
      if (HasCardId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, CardId);
      }
      if (HasState) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, State);
      }
      if (HasInitHp) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, InitHp);
      }
      if (HasCommSkillId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, CommSkillId);
      }
      if (HasVolSkillId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, VolSkillId);
      }
      if (HasFullscreenSkillId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, FullscreenSkillId);
      }
      if (HasBag) {
        // The bag is sized as tag 9, a varint of its length and its bytes. The tag takes one byte
        // because field numbers up to 15 fit in one. A 10-byte bag therefore adds 12.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(9) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) Bag.SerializedSize()) + Bag.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Computing the size first fills the memoized value before any field is written.
      int size = SerializedSize();
      if (HasSlotIndex) {
        output.WriteInt32(1, SlotIndex);
      }
      if (HasGuid) {
        output.WriteInt64(2, Guid);
      }
      if (HasCardId) {
        output.WriteInt32(3, CardId);
      }
      if (HasState) {
        output.WriteInt32(4, State);
      }
      if (HasInitHp) {
        output.WriteInt32(5, InitHp);
      }
      if (HasCommSkillId) {
        output.WriteInt32(6, CommSkillId);
      }
      if (HasVolSkillId) {
        output.WriteInt32(7, VolSkillId);
      }
      if (HasFullscreenSkillId) {
        output.WriteInt32(8, FullscreenSkillId);
      }
      if (HasBag) {
        // The length prefix must match what Bag.WriteTo then emits, since a reader uses it to find
        // where the nested message ends.
        output.WriteTag(9, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) Bag.SerializedSize());
        Bag.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DataTroopMember _this = (DataTroopMember) _base;
      while (true) {
        uint tag = input.ReadTag();
        // Each case constant is the field number times 8 plus the wire type: 8 to 64 are fields 1
        // to 8 as varints, and 74 is field 9 length-delimited. A known field that arrives with
        // another wire type falls to default and is skipped.
        switch (tag) {
          case 0: {
            // ReadTag returns 0 at the end of the input, which ends the loop and returns the
            // filled object.
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            // Assigning through the property calls the setter, so parsing also marks the field
            // present and clears the size cache.
            _this.SlotIndex = input.ReadInt32();
            break;
          }
          case 16: {
            _this.Guid = input.ReadInt64();
            break;
          }
          case 24: {
            _this.CardId = input.ReadInt32();
            break;
          }
          case 32: {
            _this.State = input.ReadInt32();
            break;
          }
          case 40: {
            _this.InitHp = input.ReadInt32();
            break;
          }
          case 48: {
            _this.CommSkillId = input.ReadInt32();
            break;
          }
          case 56: {
            _this.VolSkillId = input.ReadInt32();
            break;
          }
          case 64: {
            _this.FullscreenSkillId = input.ReadInt32();
            break;
          }
          // A fresh DropBag is parsed and assigned, so a second bag record replaces the first
          // instead of merging into it.
          case 74: {
            global::game.message.DropBag subBuilder = new global::game.message.DropBag();
            input.ReadMessage(subBuilder);
            _this.Bag = subBuilder;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Only a present bag is checked. The scalar fields have no required state, so an empty member
    /// counts as initialized.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBag) {
        if (!Bag.IsInitialized()) return false;
      }
      return true;
    }
  }
}
