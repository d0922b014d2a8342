using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>The player's dungeon progress: activity chapters and normal dungeons.</summary>
  [Serializable]
  public class PBUserCopyData : PacketDistributed {
    private PopsicleList<PBActivityCopy> activityCopy_ = new PopsicleList<PBActivityCopy>();
    public IList<PBActivityCopy> activityCopyList { get { return Lists.AsReadOnly(activityCopy_); } }
    public int activityCopyCount { get { return activityCopy_.Count; } }
    public PBActivityCopy GetActivityCopy(int index) { return activityCopy_[index]; }
    public void AddActivityCopy(PBActivityCopy value) { activityCopy_.Add(value); }
    private PopsicleList<MissionInfo> normalCopy_ = new PopsicleList<MissionInfo>();
    public IList<MissionInfo> normalCopyList { get { return Lists.AsReadOnly(normalCopy_); } }
    public int normalCopyCount { get { return normalCopy_.Count; } }
    public MissionInfo GetNormalCopy(int index) { return normalCopy_[index]; }
    public void AddNormalCopy(MissionInfo value) { normalCopy_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (PBActivityCopy element in activityCopyList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      foreach (MissionInfo element in normalCopyList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (PBActivityCopy element in activityCopyList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (MissionInfo element in normalCopyList) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      PBUserCopyData _this = (PBUserCopyData) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { PBActivityCopy sub = new PBActivityCopy(); input.ReadMessage(sub); _this.AddActivityCopy(sub); break; }
          case 18: { MissionInfo sub = new MissionInfo(); input.ReadMessage(sub); _this.AddNormalCopy(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (PBActivityCopy element in activityCopyList) if (!element.IsInitialized()) return false;
      foreach (MissionInfo element in normalCopyList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
