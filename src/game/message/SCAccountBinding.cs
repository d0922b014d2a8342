using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Guest account binding reply.</summary>
  [Serializable]
  public class SCAccountBinding : PacketDistributed {
    private bool hasUid;
    private string uid_ = string.Empty;
    public bool HasUid { get { return hasUid; } }
    public string Uid { get { return uid_; } set { SetUid(value); } }
    public void SetUid(string value) { hasUid = true; uid_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasUid) size += CodedOutputStream.ComputeStringSize(1, Uid);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasUid) output.WriteString(1, Uid);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCAccountBinding _this = (SCAccountBinding) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.Uid = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
