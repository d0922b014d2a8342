/*
 * Holds one battle step as two repeated lists of action messages and converts it to and from the
 * protocol buffer wire format. Appending to either list clears the cached byte size.
 * SerializedSize and WriteTo frame every action as a tag, a length prefix and the action's own
 * bytes, writing all attack entries before all behit entries. MergeFrom appends one fresh action
 * per matching tag, and IsInitialized checks each action.
 */
namespace game.message {
  /// <summary>One battle step: the attacking actions and the actions of the cards hit.</summary>
  [global::System.Serializable]
  public class DataBattleStep : PacketDistributed {
    public const int attackFieldNumber = 1;
    /// <summary>
    /// Entries keep their insertion order on the wire; the list may be empty.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataSingleAction> attack_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataSingleAction>();
    /// <summary>
    /// A read-only view; add entries through AddAttack so the size cache is cleared.
    /// </summary>
    public global::System.Collections.Generic.IList<global::game.message.DataSingleAction> attackList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DataSingleAction>(attack_);
      }
    }
    public int attackCount {
      get { return attack_.Count; }
    }
    /// <summary>
    /// index must lie in 0..attackCount-1.
    /// </summary>
    public global::game.message.DataSingleAction GetAttack(int index) {
      return attack_[index];
    }
    public void AddAttack(global::game.message.DataSingleAction value) {
      attack_.Add(value);
      memoizedSerializedSize = -1;
    }

    public const int behitFieldNumber = 2;
    /// <summary>
    /// Holds the same element type as attack_ and is told apart only by field number 2.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataSingleAction> behit_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataSingleAction>();
    public global::System.Collections.Generic.IList<global::game.message.DataSingleAction> behitList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DataSingleAction>(behit_);
      }
    }
    public int behitCount {
      get { return behit_.Count; }
    }
    public global::game.message.DataSingleAction GetBehit(int index) {
      return behit_[index];
    }
    public void AddBehit(global::game.message.DataSingleAction value) {
      behit_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Sums, per element, the tag byte, the length varint and the body; two attack actions of 10
    /// bytes each give 2 × (1 + 1 + 10) = 24.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      foreach (global::game.message.DataSingleAction element in attackList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      foreach (global::game.message.DataSingleAction element in behitList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Fills this message's size cache and each action's, so the length prefixes below come from
      // the cache.
      int size = SerializedSize();
      foreach (global::game.message.DataSingleAction element in attackList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (global::game.message.DataSingleAction element in behitList) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    /// <summary>
    /// Fills and returns the DataBattleStep given as _base. Matching tags append to the existing
    /// lists, and other tags are skipped.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DataBattleStep _this = (DataBattleStep) _base;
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
          case 10: {
            // Tag 10 is (1 << 3) | 2, a length-delimited attack action; tag 18 below is the same
            // for field 2.
            global::game.message.DataSingleAction subBuilder = new global::game.message.DataSingleAction();
            input.ReadMessage(subBuilder);
            _this.AddAttack(subBuilder);
            break;
          }
          case 18: {
            global::game.message.DataSingleAction subBuilder = new global::game.message.DataSingleAction();
            input.ReadMessage(subBuilder);
            _this.AddBehit(subBuilder);
            break;
          }
        }
      }
    }

    /// <summary>
    /// True when both lists are empty or every action in them reports itself initialized.
    /// </summary>
    public override bool IsInitialized() {
      foreach (global::game.message.DataSingleAction element in attackList) {
        if (!element.IsInitialized()) return false;
      }
      foreach (global::game.message.DataSingleAction element in behitList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
