using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>One activity dungeon chapter: its id, open and close times and its dungeons.</summary>
  [Serializable]
  public class PBActivityCopy : PacketDistributed {
    private bool hasDungeonCollectionId;
    private int dungeonCollectionId_;
    public bool HasDungeonCollectionId { get { return hasDungeonCollectionId; } }
    public int DungeonCollectionId { get { return dungeonCollectionId_; } set { SetDungeonCollectionId(value); } }
    public void SetDungeonCollectionId(int value) { hasDungeonCollectionId = true; dungeonCollectionId_ = value; }
    private bool hasStartTime;
    private int startTime_;
    public bool HasStartTime { get { return hasStartTime; } }
    public int StartTime { get { return startTime_; } set { SetStartTime(value); } }
    public void SetStartTime(int value) { hasStartTime = true; startTime_ = value; }
    private bool hasCloseTime;
    private int closeTime_;
    public bool HasCloseTime { get { return hasCloseTime; } }
    public int CloseTime { get { return closeTime_; } set { SetCloseTime(value); } }
    public void SetCloseTime(int value) { hasCloseTime = true; closeTime_ = value; }
    private PopsicleList<MissionInfo> dungeon_ = new PopsicleList<MissionInfo>();
    public IList<MissionInfo> dungeonList { get { return Lists.AsReadOnly(dungeon_); } }
    public int dungeonCount { get { return dungeon_.Count; } }
    public MissionInfo GetDungeon(int index) { return dungeon_[index]; }
    public void AddDungeon(MissionInfo value) { dungeon_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasDungeonCollectionId) size += CodedOutputStream.ComputeInt32Size(1, DungeonCollectionId);
      if (HasStartTime) size += CodedOutputStream.ComputeInt32Size(2, StartTime);
      if (HasCloseTime) size += CodedOutputStream.ComputeInt32Size(3, CloseTime);
      foreach (MissionInfo element in dungeonList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasDungeonCollectionId) output.WriteInt32(1, DungeonCollectionId);
      if (HasStartTime) output.WriteInt32(2, StartTime);
      if (HasCloseTime) output.WriteInt32(3, CloseTime);
      foreach (MissionInfo element in dungeonList) {
        output.WriteTag(4, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      PBActivityCopy _this = (PBActivityCopy) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.DungeonCollectionId = input.ReadInt32(); break;
          case 16: _this.StartTime = input.ReadInt32(); break;
          case 24: _this.CloseTime = input.ReadInt32(); break;
          case 34: { MissionInfo sub = new MissionInfo(); input.ReadMessage(sub); _this.AddDungeon(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (MissionInfo element in dungeonList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
