/*
 * Carries one ranking entry as a protocol buffer message: a player name string and six integer
 * fields, each with its own presence flag. Setters mark presence and reset the cached size.
 * SerializedSize and WriteTo go through the present fields in field-number order. MergeFrom fills
 * a target object from tags until the input ends. IsInitialized requires the name and the first
 * four integers.
 */
namespace game.message {

  [System.Serializable]
  public class DomRankUserData : PacketDistributed {
    #region Global
    public const int playerNameFieldNumber = 1;
    private bool hasPlayerName;
    /// <summary>
    /// Starts as an empty string, so PlayerName reads as empty before any set, while HasPlayerName
    /// stays false until a setter runs.
    /// </summary>
    private string playerName_ = string.Empty;

    public const int playerLevelFieldNumber = 2;
    private bool hasPlayerLevel;
    private int playerLevel_;

    public const int domBattleCountFieldNumber = 3;
    private bool hasDomBattleCount;
    private int domBattleCount_;

    public const int domBattleStarFieldNumber = 4;
    private bool hasDomBattleStar;
    private int domBattleStar_;

    public const int domContinueDayFieldNumber = 5;
    private bool hasDomContinueDay;
    private int domContinueDay_;

    public const int mainCardIdFieldNumber = 6;
    private bool hasMainCardId;
    private int mainCardId_;

    public const int mainCardLevelFieldNumber = 7;
    private bool hasMainCardLevel;
    private int mainCardLevel_;
   
    #endregion
    #region Members
    /// <summary>
    /// Last result of SerializedSize, or -1 after any setter has changed a field.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public DomRankUserData() {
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
    /// Stores the given reference and marks the field present even for an empty string, which is
    /// then written as a tag and a zero length.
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

    public bool HasDomBattleCount {
      get { return hasDomBattleCount; }
    }
    public int DomBattleCount {
      get { return domBattleCount_; }
      set { SetDomBattleCount(value); }
    }
    public void SetDomBattleCount(int value) {
      hasDomBattleCount = true;
      domBattleCount_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasDomBattleStar {
      get { return hasDomBattleStar; }
    }
    public int DomBattleStar {
      get { return domBattleStar_; }
      set { SetDomBattleStar(value); }
    }
    public void SetDomBattleStar(int value) {
      hasDomBattleStar = true;
      domBattleStar_ = value;
      memoizedSerializedSize = -1;
    }

    public bool HasDomContinueDay {
      get { return hasDomContinueDay; }
    }
    public int DomContinueDay {
      get { return domContinueDay_; }
      set { SetDomContinueDay(value); }
    }
    public void SetDomContinueDay(int value) {
      hasDomContinueDay = true;
      domContinueDay_ = value;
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
    /// A string costs a tag byte, a varint length and its UTF-8 bytes, so the name "abc" costs 1 +
    /// 1 + 3 = 5. An integer costs a tag byte plus a varint of 1 to 5 bytes when non-negative, or
    /// 10 bytes when negative.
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
      if (HasDomBattleCount) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, DomBattleCount);
      }
      if (HasDomBattleStar) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, DomBattleStar);
      }
      if (HasDomContinueDay) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, DomContinueDay);
      }
      if (HasMainCardId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, MainCardId);
      }
      if (HasMainCardLevel) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, MainCardLevel);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // The result is unused; the call leaves the size cached for later reads.
      int _ = SerializedSize();
      if (HasPlayerName) {
        output.WriteString(1, PlayerName);
      }
      if (HasPlayerLevel) {
        output.WriteInt32(2, PlayerLevel);
      }
      if (HasDomBattleCount) {
        output.WriteInt32(3, DomBattleCount);
      }
      if (HasDomBattleStar) {
        output.WriteInt32(4, DomBattleStar);
      }
      if (HasDomContinueDay) {
        output.WriteInt32(5, DomContinueDay);
      }
      if (HasMainCardId) {
        output.WriteInt32(6, MainCardId);
      }
      if (HasMainCardLevel) {
        output.WriteInt32(7, MainCardLevel);
      }
    }

    /// <summary>
    /// Fills _base and returns it. Tag 10 is field 1 with wire type 2, and the other tags are
    /// varint fields 2 to 7, each the field number times 8.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      DomRankUserData thisBase = (DomRankUserData)_base;
      while (true) {
         uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return thisBase;
          }
          // Any other tag is skipped, such as a field number above 7 or a known field sent with a
          // different wire type.
          default: {
            input.SkipField();
            break;
          }
          // A second tag 10 replaces the earlier name; the two are not joined.
          case 10: {
            thisBase.PlayerName = input.ReadString();
            break;
           }
          case 16: {
            thisBase.PlayerLevel = input.ReadInt32();
            break;
           }
          case 24: {
            thisBase.DomBattleCount = input.ReadInt32();
            break;
           }
          case 32: {
            thisBase.DomBattleStar = input.ReadInt32();
            break;
           }
          case 40: {
            thisBase.DomContinueDay = input.ReadInt32();
            break;
           }
          case 48: {
            thisBase.MainCardId = input.ReadInt32();
            break;
           }
          case 56: {
            thisBase.MainCardLevel = input.ReadInt32();
            break;
           }
        }
      }
    }

    /// <summary>
    /// mainCardId and mainCardLevel are optional, but the other five fields must all be present; a
    /// message holding every field except domContinueDay returns false.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasPlayerName) return false;
      if (!hasPlayerLevel) return false;
      if (!hasDomBattleCount) return false;
      if (!hasDomBattleStar) return false;
      if (!hasDomContinueDay) return false;
      return true;
    }
  }
}
