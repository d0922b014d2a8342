/*
 * Holds two repeated sub-message lists, activity entries as field 1 and normal entries as field 2,
 * and converts them to and from the protobuf wire format. Entries are added only through the Add
 * methods, which also clear the cached byte size. SerializedSize fills that cache, and WriteTo and
 * the base class's ToByteArray read it. MergeFrom reads tags until the end of input and appends
 * every decoded entry, so parsing into an instance that already holds entries keeps the old ones.
 */
namespace game.message {
  /// <summary>The player's dungeon progress: activity chapters and normal dungeons.</summary>
  [global::System.Serializable]
  public class PBUserCopyData : PacketDistributed {
    public const int activityCopyFieldNumber = 1;
    /// <summary>
    /// Backing list for field 1. Outside code sees it only through the read-only view below, so
    /// entries must be added with AddActivityCopy to keep the size cache correct.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PBActivityCopy> activityCopy_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.PBActivityCopy>();
    public global::System.Collections.Generic.IList<global::game.message.PBActivityCopy> activityCopyList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.PBActivityCopy>(activityCopy_);
      }
    }
    public int activityCopyCount {
      get { return activityCopy_.Count; }
    }
    public global::game.message.PBActivityCopy GetActivityCopy(int index) {
      // The index must be within 0 to activityCopyCount - 1.
      return activityCopy_[index];
    }
    public void AddActivityCopy(global::game.message.PBActivityCopy value) {
      activityCopy_.Add(value);
      // Clears the cached size so the next SerializedSize call recomputes it with the new entry.
      memoizedSerializedSize = -1;
    }

    public const int normalCopyFieldNumber = 2;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.MissionInfo> normalCopy_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.MissionInfo>();
    public global::System.Collections.Generic.IList<global::game.message.MissionInfo> normalCopyList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.MissionInfo>(normalCopy_);
      }
    }
    public int normalCopyCount {
      get { return normalCopy_.Count; }
    }
    public global::game.message.MissionInfo GetNormalCopy(int index) {
      return normalCopy_[index];
    }
    public void AddNormalCopy(global::game.message.MissionInfo value) {
      normalCopy_.Add(value);
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 means the size is not computed yet. Any other value is the byte count from the last
    /// SerializedSize call, and only the two Add methods clear it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      foreach (global::game.message.PBActivityCopy element in activityCopyList) {
        // Each entry costs its tag, a varint length prefix and its own bytes. A 5-byte entry under
        // field 1 adds 1 + 1 + 5 = 7, and an entry of 128 bytes needs a 2-byte prefix.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      foreach (global::game.message.MissionInfo element in normalCopyList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (global::game.message.PBActivityCopy element in activityCopyList) {
        // Entries are written length-delimited, with the length before the body, so the reader can
        // tell where each entry ends.
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
      foreach (global::game.message.MissionInfo element in normalCopyList) {
        output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      PBUserCopyData _this = (PBUserCopyData) _base;
      while (true) {
        // A tag combines the field number and the wire type as field*8+type. ReadTag gives 0 at
        // the end of input, which ends the loop.
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            // Unknown tags are skipped rather than rejected, so data with extra fields still
            // parses.
            input.SkipField();
            break;
          }
          // Tag 10 is field 1 with wire type 2, length-delimited: 1*8+2.
          case 10: {
            global::game.message.PBActivityCopy subBuilder = new global::game.message.PBActivityCopy();
            input.ReadMessage(subBuilder);
            _this.AddActivityCopy(subBuilder);
            break;
          }
          // Tag 18 is field 2, length-delimited: 2*8+2.
          case 18: {
            global::game.message.MissionInfo subBuilder = new global::game.message.MissionInfo();
            input.ReadMessage(subBuilder);
            _this.AddNormalCopy(subBuilder);
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // Returns false at the first entry in either list that reports itself incomplete. With both
      // lists empty the result is true.
      foreach (global::game.message.PBActivityCopy element in activityCopyList) {
        if (!element.IsInitialized()) return false;
      }
      foreach (global::game.message.MissionInfo element in normalCopyList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
