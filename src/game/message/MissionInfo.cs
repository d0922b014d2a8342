/*
 * Holds a battle id, a count and a star value as a protocol buffer message. Setters mark presence
 * and reset the cached size, and SerializedSize and WriteTo go through the present fields in
 * field-number order. MergeFrom reads varint tags 8, 16 and 24 into a target object until the
 * input ends, and IsInitialized requires the first two fields.
 */
namespace game.message {

  [System.Serializable]
  public class MissionInfo : PacketDistributed {
    #region Global
    public const int battleIdFieldNumber = 1;
    private bool hasBattleId;
    private int battleId_;

    public const int countFieldNumber = 2;
    private bool hasCount;
    private int count_;

    public const int starFieldNumber = 3;
    private bool hasStar;
    private int star_;
   
    #endregion
    #region Members
    /// <summary>
    /// -1 means not yet computed; each setter clears the stored result, so SerializedSize
    /// computes it again after a change.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public MissionInfo() {
    }

    #endregion

    #region Properties
    public bool HasBattleId {
      get { return hasBattleId; }
    }
    public int BattleId {
      get { return battleId_; }
      set { SetBattleId(value); }
    }
    /// <summary>
    /// Marks the field present even for 0, so it is counted and written from then on.
    /// </summary>
    public void SetBattleId(int value) {
      hasBattleId = true;
      battleId_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasCount {
      get { return hasCount; }
    }
    public int Count {
      get { return count_; }
      set { SetCount(value); }
    }
    public void SetCount(int value) {
      hasCount = true;
      count_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasStar {
      get { return hasStar; }
    }
    public int Star {
      get { return star_; }
      set { SetStar(value); }
    }
    public void SetStar(int value) {
      hasStar = true;
      star_ = value;
      memoizedSerializedSize = -1;
    }
    #endregion
   
    /// <summary>
    /// Each present field adds a tag byte and a varint. Example: BattleId 5, Count 200 and Star 3
    /// give 2 + 3 + 2 = 7 bytes, because 200 needs two varint bytes.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasBattleId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, BattleId);
      }
      if (HasCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Count);
      }
      if (HasStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Star);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // The result is discarded; the call only leaves the size cached.
      int _ = SerializedSize();
      if (HasBattleId) {
        output.WriteInt32(1, BattleId);
      }
      if (HasCount) {
        output.WriteInt32(2, Count);
      }
      if (HasStar) {
        output.WriteInt32(3, Star);
      }
    }

    /// <summary>
    /// Decodes into _base and returns it once ReadTag gives 0. Later tags overwrite earlier values.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      MissionInfo thisBase = (MissionInfo)_base;
      while (true) {
         uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return thisBase;
          }
          // Tags other than 8, 16 and 24 are skipped, including known fields sent with a
          // non-varint wire type.
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            thisBase.BattleId = input.ReadInt32();
            break;
           }
          case 16: {
            thisBase.Count = input.ReadInt32();
            break;
           }
          case 24: {
            thisBase.Star = input.ReadInt32();
            break;
           }
        }
      }
    }

    /// <summary>
    /// Star is optional, while battleId and count must both be present.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasBattleId) return false;
      if (!hasCount) return false;
      return true;
    }
  }
}
