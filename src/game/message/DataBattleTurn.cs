/*
 * Holds one battle turn as an ordered list of step messages and converts it to and from the
 * protocol buffer wire format. Steps are appended with AddStep, either by callers or by MergeFrom
 * while parsing, and each addition clears the cached size. WriteTo writes every step as a field-1
 * length-delimited record in list order, and MergeFrom reads them back in that same order.
 */
namespace game.message {
  /// <summary>One battle turn: its steps in order.</summary>
  [global::System.Serializable]
  public class DataBattleTurn : PacketDistributed {
    public const int stepFieldNumber = 1;
    /// <summary>
    /// Callers see this list only through the read-only stepList, so AddStep is the one path that
    /// grows it and resets the size cache.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataBattleStep> step_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DataBattleStep>();
    public global::System.Collections.Generic.IList<global::game.message.DataBattleStep> stepList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DataBattleStep>(step_);
      }
    }
    public int stepCount {
      get { return step_.Count; }
    }
    public global::game.message.DataBattleStep GetStep(int index) {
      return step_[index];
    }
    public void AddStep(global::game.message.DataBattleStep value) {
      step_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      foreach (global::game.message.DataBattleStep element in stepList) {
        // Each step costs a one-byte tag, a varint length and its payload: a 20-byte step adds 1 +
        // 1 + 20 = 22, and a 200-byte step adds 1 + 2 + 200 = 203.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (global::game.message.DataBattleStep element in stepList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DataBattleTurn _this = (DataBattleTurn) _base;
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
          // Tag 10 is field 1 with wire type 2 (1 << 3 | 2). Each record appends a new step, so
          // repeated records accumulate rather than replace one another.
          case 10: {
            global::game.message.DataBattleStep subBuilder = new global::game.message.DataBattleStep();
            input.ReadMessage(subBuilder);
            _this.AddStep(subBuilder);
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      foreach (global::game.message.DataBattleStep element in stepList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
