/*
 * Carries one required int32 bonus type as protobuf field 1. Setting it flags presence and clears
 * the cached size, which SerializedSize refills before WriteTo emits the field.
 */
namespace game.message {
  /// <summary>ChooseBonus and BattleAddBonus request: 0 attack, 1 defence, 2 hit points.</summary>
  [global::System.Serializable]
  public class CSChooseBonus : PacketDistributed {
    public const int bonusTypeFieldNumber = 1;
    private bool hasBonusType;
    private int bonusType_;
    public bool HasBonusType {
      get {
        return hasBonusType;
      }
    }
    public int BonusType {
      get {
        return bonusType_;
      }
      set {
        SetBonusType(value);
      }
    }
    public void SetBonusType(int value) {
      hasBonusType = true;
      bonusType_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBonusType) {
        // The values 0 to 2 each fit in one varint byte, so such a bonus adds 2 bytes; a negative
        // value would take 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, BonusType);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBonusType) {
        output.WriteInt32(1, BonusType);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSChooseBonus _this = (CSChooseBonus) _base;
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
          // Tag 8 is field 1 as a varint; MergeFrom keeps looping until ReadTag returns 0 at the
          // end of input.
          case 8: {
            _this.BonusType = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The unset default also reads as 0, so a bonus of 0 counts as set only after SetBonusType;
    /// HasBonusType is what tells the two apart.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasBonusType) return false;
      return true;
    }
  }
}
