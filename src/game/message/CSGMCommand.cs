using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>GMCommand request: the command text.</summary>
  [Serializable]
  public class CSGMCommand : PacketDistributed {
    private bool hasCommand;
    private string command_ = string.Empty;
    public bool HasCommand { get { return hasCommand; } }
    public string Command { get { return command_; } set { SetCommand(value); } }
    public void SetCommand(string value) { hasCommand = true; command_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasCommand) size += CodedOutputStream.ComputeStringSize(1, Command);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasCommand) output.WriteString(1, Command);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSGMCommand _this = (CSGMCommand) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.Command = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasCommand) return false;
      return true;
    }
  }
}
