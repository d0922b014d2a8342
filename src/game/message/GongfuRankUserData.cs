/*
 * Carries one ranking entry as a protocol buffer message: a player name and five integer fields,
 * each with its own presence flag. Setters record presence and reset the cached size.
 * SerializedSize and WriteTo cover only the present fields, in field-number order. MergeFrom
 * decodes tags into a target object until the input ends. IsInitialized requires the name and the
 * next three integers.
 */
namespace game.message {

  [System.Serializable]
  public class GongfuRankUserData : PacketDistributed {
    #region Global
    public const int playerNameFieldNumber = 1;
    private bool hasPlayerName;
    /// <summary>
    /// Empty until set, and HasPlayerName stays false even though the getter returns a non-null
    /// string.
    /// </summary>
    private string playerName_ = string.Empty;

    public const int playerLevelFieldNumber = 2;
    private bool hasPlayerLevel;
    private int playerLevel_;

    public const int gfStoryIdFieldNumber = 3;
    private bool hasGfStoryId;
    private int gfStoryId_;

    public const int gfProcessStepFieldNumber = 4;
    private bool hasGfProcessStep;
    private int gfProcessStep_;

    public const int mainCardIdFieldNumber = 5;
    private bool hasMainCardId;
    private int mainCardId_;

    public const int mainCardLevelFieldNumber = 6;
    private bool hasMainCardLevel;
    private int mainCardLevel_;
   
    #endregion
    #region Members
    /// <summary>
    /// Cached byte count, or -1 after any setter runs.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public GongfuRankUserData() {
    }

    #endregion

    #region Properties
    public bool HasPlayerName {
      get { return hasPlayerName; }
    }
    public string PlayerName {
      get { return playerName_; }
      set { SetPlayerName(value); }
    }
    /// <summary>
    /// Marks presence for any value, including an empty string, which then costs 2 bytes on the
    /// wire.
    /// </summary>
    public void SetPlayerName(string value) {
      hasPlayerName = true;
      playerName_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasPlayerLevel {
      get { return hasPlayerLevel; }
    }
    public int PlayerLevel {
      get { return playerLevel_; }
      set { SetPlayerLevel(value); }
    }
    public void SetPlayerLevel(int value) {
      hasPlayerLevel = true;
      playerLevel_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasGfStoryId {
      get { return hasGfStoryId; }
    }
    public int GfStoryId {
      get { return gfStoryId_; }
      set { SetGfStoryId(value); }
    }
    public void SetGfStoryId(int value) {
      hasGfStoryId = true;
      gfStoryId_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasGfProcessStep {
      get { return hasGfProcessStep; }
    }
    public int GfProcessStep {
      get { return gfProcessStep_; }
      set { SetGfProcessStep(value); }
    }
    public void SetGfProcessStep(int value) {
      hasGfProcessStep = true;
      gfProcessStep_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasMainCardId {
      get { return hasMainCardId; }
    }
    public int MainCardId {
      get { return mainCardId_; }
      set { SetMainCardId(value); }
    }
    public void SetMainCardId(int value) {
      hasMainCardId = true;
      mainCardId_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasMainCardLevel {
      get { return hasMainCardLevel; }
    }
    public int MainCardLevel {
      get { return mainCardLevel_; }
      set { SetMainCardLevel(value); }
    }
    public void SetMainCardLevel(int value) {
      hasMainCardLevel = true;
      mainCardLevel_ = value;
      memoizedSerializedSize = -1;
    }
    #endregion
   
    /// <summary>
    /// Adds tag, length and bytes for the name and tag plus varint for each integer. Example: the
    /// name "ab" and PlayerLevel 10 give (1 + 1 + 2) + (1 + 1) = 6 bytes.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasPlayerName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, PlayerName);
      }
      if (HasPlayerLevel) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, PlayerLevel);
      }
      if (HasGfStoryId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, GfStoryId);
      }
      if (HasGfProcessStep) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, GfProcessStep);
      }
      if (HasMainCardId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, MainCardId);
      }
      if (HasMainCardLevel) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, MainCardLevel);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Called only to cache the size; the result is discarded.
      int _ = SerializedSize();
      if (HasPlayerName) {
        output.WriteString(1, PlayerName);
      }
      if (HasPlayerLevel) {
        output.WriteInt32(2, PlayerLevel);
      }
      if (HasGfStoryId) {
        output.WriteInt32(3, GfStoryId);
      }
      if (HasGfProcessStep) {
        output.WriteInt32(4, GfProcessStep);
      }
      if (HasMainCardId) {
        output.WriteInt32(5, MainCardId);
      }
      if (HasMainCardLevel) {
        output.WriteInt32(6, MainCardLevel);
      }
    }

    /// <summary>
    /// Writes into _base and returns it. Tag 10 is the length-delimited name; tags 16 to 48 are
    /// varint fields 2 to 6.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      GongfuRankUserData thisBase = (GongfuRankUserData)_base;
      while (true) {
         uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return thisBase;
          }
          default: {
            // Tags not listed below, including field numbers above 6, are skipped so decoding
            // carries on.
            input.SkipField();
            break;
          }
          case 10: {
            thisBase.PlayerName = input.ReadString();
            break;
           }
          case 16: {
            thisBase.PlayerLevel = input.ReadInt32();
            break;
           }
          case 24: {
            thisBase.GfStoryId = input.ReadInt32();
            break;
           }
          case 32: {
            thisBase.GfProcessStep = input.ReadInt32();
            break;
           }
          case 40: {
            thisBase.MainCardId = input.ReadInt32();
            break;
           }
          case 48: {
            thisBase.MainCardLevel = input.ReadInt32();
            break;
           }
        }
      }
    }

    /// <summary>
    /// mainCardId and mainCardLevel may be absent; a message missing gfProcessStep returns false.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasPlayerName) return false;
      if (!hasPlayerLevel) return false;
      if (!hasGfStoryId) return false;
      if (!hasGfProcessStep) return false;
      return true;
    }
  }
}
