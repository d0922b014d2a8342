/*
 * Wraps one optional DataBattle as field 1 of a protocol buffer message: SetBattle marks it
 * present and clears the cached size, SerializedSize and WriteTo emit it as tag, length and body
 * only when present, and MergeFrom reads it back from a coded stream.
 */
namespace game.message {
  /// <summary>One gongfu battle.</summary>
  [global::System.Serializable]
  public class SCGongfuBattle : PacketDistributed {
    public const int battleFieldNumber = 1;
    private bool hasBattle;
    /// <summary>
    /// Starts as an empty DataBattle, so Battle is usable before any set, but it is written only
    /// once HasBattle is true.
    /// </summary>
    private global::game.message.DataBattle battle_ = new global::game.message.DataBattle();
    public bool HasBattle {
      get {
        return hasBattle;
      }
    }
    public global::game.message.DataBattle Battle {
      get { return battle_; }
      set {
        SetBattle(value);
      }
    }
    public void SetBattle(global::game.message.DataBattle value) {
      hasBattle = true;
      battle_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBattle) {
        // With no battle set the message encodes to 0 bytes; with a 40-byte battle it is 1 + 1 +
        // 40 = 42.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) Battle.SerializedSize()) + Battle.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasBattle) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) Battle.SerializedSize());
        Battle.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCGongfuBattle _this = (SCGongfuBattle) _base;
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
          // Tag 10 is field 1, length-delimited; a later field-1 record replaces the battle read
          // before it.
          case 10: {
            global::game.message.DataBattle subBuilder = new global::game.message.DataBattle();
            input.ReadMessage(subBuilder);
            _this.Battle = subBuilder;
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (HasBattle) {
        if (!Battle.IsInitialized()) return false;
      }
      return true;
    }
  }
}
