/*
 * Holds three optional 32-bit integers as protocol buffer fields 1, 2 and 3. Each setter marks its
 * field present and clears the cached size; SerializedSize counts only present fields, WriteTo
 * emits them in field order, and MergeFrom reads them back from a coded stream, skipping anything
 * else, until the stream ends.
 */
namespace game.message {
  /// <summary>The domination teams for three, two and one stars.</summary>
  [global::System.Serializable]
  public class SCDominnationPerBattle : PacketDistributed {
    public const int teamId1FieldNumber = 1;
    /// <summary>
    /// Presence is tracked apart from the value, so a TeamId1 of 0 is written only if it was set.
    /// </summary>
    private bool hasTeamId1;
    private int teamId1_;
    public bool HasTeamId1 {
      get {
        return hasTeamId1;
      }
    }
    public int TeamId1 {
      get {
        return teamId1_;
      }
      set {
        SetTeamId1(value);
      }
    }
    public void SetTeamId1(int value) {
      hasTeamId1 = true;
      teamId1_ = value;
      memoizedSerializedSize = -1;
    }

    public const int teamId2FieldNumber = 2;
    private bool hasTeamId2;
    private int teamId2_;
    public bool HasTeamId2 {
      get {
        return hasTeamId2;
      }
    }
    public int TeamId2 {
      get {
        return teamId2_;
      }
      set {
        SetTeamId2(value);
      }
    }
    public void SetTeamId2(int value) {
      hasTeamId2 = true;
      teamId2_ = value;
      memoizedSerializedSize = -1;
    }

    public const int teamId3FieldNumber = 3;
    private bool hasTeamId3;
    private int teamId3_;
    public bool HasTeamId3 {
      get {
        return hasTeamId3;
      }
    }
    public int TeamId3 {
      get {
        return teamId3_;
      }
      set {
        SetTeamId3(value);
      }
    }
    public void SetTeamId3(int value) {
      hasTeamId3 = true;
      teamId3_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 means the size must be recomputed; every setter in this class resets it.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasTeamId1) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, TeamId1);
      }
      if (HasTeamId2) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, TeamId2);
      }
      // With all three set to non-negative values under 128 the total is 3 × 2 = 6 bytes; a single
      // negative value alone takes 11.
      if (HasTeamId3) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, TeamId3);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasTeamId1) {
        output.WriteInt32(1, TeamId1);
      }
      if (HasTeamId2) {
        output.WriteInt32(2, TeamId2);
      }
      if (HasTeamId3) {
        output.WriteInt32(3, TeamId3);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      // Fields are merged into _base and _base is returned; a repeated field overwrites the value
      // read before it.
      SCDominnationPerBattle _this = (SCDominnationPerBattle) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.TeamId1 = input.ReadInt32();
            break;
          }
          case 16: {
            _this.TeamId2 = input.ReadInt32();
            break;
          }
          // Tag 24 is field 3 << 3 with varint wire type; a field 3 sent length-delimited (tag 26)
          // falls to default and is skipped.
          case 24: {
            _this.TeamId3 = input.ReadInt32();
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
