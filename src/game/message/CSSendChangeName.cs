using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>sendChangeName request: the new name.</summary>
  [Serializable]
  public class CSSendChangeName : PacketDistributed {
    private bool hasName;
    private string name_ = string.Empty;
    public bool HasName { get { return hasName; } }
    public string Name { get { return name_; } set { SetName(value); } }
    public void SetName(string value) { hasName = true; name_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasName) size += CodedOutputStream.ComputeStringSize(1, Name);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasName) output.WriteString(1, Name);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSSendChangeName _this = (CSSendChangeName) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.Name = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasName) return false;
      return true;
    }
  }
}
