/*
 * Wraps a single string field, Command (field 1), as a protocol buffer message with a presence
 * flag and a cached serialized size. SetCommand marks the field present and clears the cache.
 * SerializedSize, WriteTo and MergeFrom encode and decode the field, and IsInitialized requires it
 * to have been set.
 */
namespace game.message {
  /// <summary>GMCommand request: the command text.</summary>
  [global::System.Serializable]
  public class CSGMCommand : PacketDistributed {
    public const int commandFieldNumber = 1;
    private bool hasCommand;
    private string command_ = string.Empty;
    public bool HasCommand {
      get {
        return hasCommand;
      }
    }
    public string Command {
      get {
        return command_;
      }
      set {
        SetCommand(value);
      }
    }
    public void SetCommand(string value) {
      hasCommand = true;
      command_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Starts at -1, meaning not computed. SetCommand resets it to -1 so that a changed command is
    /// recounted.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasCommand) {
        // For Command = "help" this adds 1 tag byte + 1 length byte + 4 bytes = 6.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Command);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasCommand) {
        output.WriteString(1, Command);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSGMCommand _this = (CSGMCommand) _base;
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
          // 10 is field 1 with the length-delimited wire type (1 << 3 | 2). Other tags are
          // skipped, and tag 0 ends the read.
          case 10: {
            _this.Command = input.ReadString();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      if (!hasCommand) return false;
      return true;
    }
  }
}
