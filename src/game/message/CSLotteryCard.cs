using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>lotteryCard request: the lottery type and the number of draws.</summary>
  [Serializable]
  public class CSLotteryCard : PacketDistributed {
    private bool hasType;
    private int type_;
    public bool HasType { get { return hasType; } }
    public int Type { get { return type_; } set { SetType(value); } }
    public void SetType(int value) { hasType = true; type_ = value; }
    private bool hasTimes;
    private int times_;
    public bool HasTimes { get { return hasTimes; } }
    public int Times { get { return times_; } set { SetTimes(value); } }
    public void SetTimes(int value) { hasTimes = true; times_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasType) size += CodedOutputStream.ComputeInt32Size(1, Type);
      if (HasTimes) size += CodedOutputStream.ComputeInt32Size(2, Times);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasType) output.WriteInt32(1, Type);
      if (HasTimes) output.WriteInt32(2, Times);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSLotteryCard _this = (CSLotteryCard) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Type = input.ReadInt32(); break;
          case 16: _this.Times = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasType) return false;
      if (!hasTimes) return false;
      return true;
    }
  }
}
