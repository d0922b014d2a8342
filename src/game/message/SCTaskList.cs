using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>The player's tasks.</summary>
  [Serializable]
  public class SCTaskList : PacketDistributed {
    private PopsicleList<PBTask> pbTask_ = new PopsicleList<PBTask>();
    public IList<PBTask> pbTaskList { get { return Lists.AsReadOnly(pbTask_); } }
    public int pbTaskCount { get { return pbTask_.Count; } }
    public PBTask GetPbTask(int index) { return pbTask_[index]; }
    public void AddPbTask(PBTask value) { pbTask_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (PBTask element in pbTaskList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (PBTask element in pbTaskList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCTaskList _this = (SCTaskList) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { PBTask sub = new PBTask(); input.ReadMessage(sub); _this.AddPbTask(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (PBTask element in pbTaskList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
