using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>PVP score shop refresh reply.</summary>
  [Serializable]
  public class SCAskScoreShopFresh : PacketDistributed {
    private bool hasNScore;
    private int nScore_;
    public bool HasNScore { get { return hasNScore; } }
    public int NScore { get { return nScore_; } set { SetNScore(value); } }
    public void SetNScore(int value) { hasNScore = true; nScore_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasNScore) size += CodedOutputStream.ComputeInt32Size(1, NScore);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasNScore) output.WriteInt32(1, NScore);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCAskScoreShopFresh _this = (SCAskScoreShopFresh) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.NScore = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
