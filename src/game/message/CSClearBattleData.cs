using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>ClearBattleData request.</summary>
  [Serializable]
  public class CSClearBattleData : PacketDistributed {
    private bool hasType;
    private int type_;
    public bool HasType { get { return hasType; } }
    public int Type { get { return type_; } set { SetType(value); } }
    public void SetType(int value) { hasType = true; type_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasType) size += CodedOutputStream.ComputeInt32Size(1, Type);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasType) output.WriteInt32(1, Type);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSClearBattleData _this = (CSClearBattleData) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Type = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasType) return false;
      return true;
    }
  }
}
