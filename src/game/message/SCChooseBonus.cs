using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Domination bonus choice reply; it carries nothing.</summary>
  [Serializable]
  public class SCChooseBonus : PacketDistributed {
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCChooseBonus _this = (SCChooseBonus) _base;
      while (input.ReadTag() != 0) {
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
