using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Friend request reply.</summary>
  [Serializable]
  public class SCADDFriend : PacketDistributed {
    private bool hasState;
    private int state_;
    public bool HasState { get { return hasState; } }
    public int State { get { return state_; } set { SetState(value); } }
    public void SetState(int value) { hasState = true; state_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasState) size += CodedOutputStream.ComputeInt32Size(1, State);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasState) output.WriteInt32(1, State);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCADDFriend _this = (SCADDFriend) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.State = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
