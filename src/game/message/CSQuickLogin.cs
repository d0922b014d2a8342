using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>quickLogin request.</summary>
  [Serializable]
  public class CSQuickLogin : PacketDistributed {
    private bool hasRmid;
    private string rmid_ = string.Empty;
    public bool HasRmid { get { return hasRmid; } }
    public string Rmid { get { return rmid_; } set { SetRmid(value); } }
    public void SetRmid(string value) { hasRmid = true; rmid_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasRmid) size += CodedOutputStream.ComputeStringSize(1, Rmid);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasRmid) output.WriteString(1, Rmid);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSQuickLogin _this = (CSQuickLogin) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.Rmid = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasRmid) return false;
      return true;
    }
  }
}
