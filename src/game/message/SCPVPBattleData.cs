/*
 * Encodes a server-to-client packet of four nested messages (DataBattle, PBUserBaseData,
 * PBUserBagData and PBUserCopyData) in Protocol Buffers wire format. Each setter marks its field
 * present and clears the cached size. SerializedSize sums four length-delimited entries, and
 * WriteTo emits them as fields 1 to 4, each prefixed with the nested message's own size. MergeFrom
 * replaces a field with a freshly read message for each matching tag. No field is required, so
 * IsInitialized only checks nested messages whose flag is set.
 */
using System;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.DescriptorProtos;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers;
namespace game.message {
  [Serializable]
  public class SCPVPBattleData : PacketDistributed {

    #region Generated Fields

    /// <summary>
    /// For length-delimited fields the tag is number*8+2, giving 10, 18, 26 and 34 in the MergeFrom
    /// switch.
    /// </summary>
    public const int battleFieldNumber = 1;

    public const int baseDataFieldNumber = 2;

    public const int bagDataFieldNumber = 3;

    public const int copyDataFieldNumber = 4;

    #endregion

    #region Generated Public Properties and methods

    private bool hasBattle;

    /// <summary>
    /// Each nested field starts as an empty instance, so the unconditional writes below meet null
    /// only if a setter stores it.
    /// </summary>
    private DataBattle battle_ = new DataBattle();

    public bool HasBattle {
      get { return hasBattle; }
    }

    public DataBattle Battle {
      get { return battle_; }
      set { SetBattle(value); }
    }

    /// <summary>
    /// Stores the reference and sets hasBattle even for null, which would then throw
    /// NullReferenceException in SerializedSize.
    /// </summary>
    public void SetBattle(DataBattle value) {
      hasBattle = true;
      battle_ = value;
      memoizedSerializedSize = -1;
    }

    private bool hasBaseData;

    private PBUserBaseData baseData_ = new PBUserBaseData();

    public bool HasBaseData {
      get { return hasBaseData; }
    }

    public PBUserBaseData BaseData {
      get { return baseData_; }
      set { SetBaseData(value); }
    }

    public void SetBaseData(PBUserBaseData value) {
      hasBaseData = true;
      baseData_ = value;
      memoizedSerializedSize = -1;
    }

    private bool hasBagData;

    private PBUserBagData bagData_ = new PBUserBagData();

    public bool HasBagData {
      get { return hasBagData; }
    }

    public PBUserBagData BagData {
      get { return bagData_; }
      set { SetBagData(value); }
    }

    public void SetBagData(PBUserBagData value) {
      hasBagData = true;
      bagData_ = value;
      memoizedSerializedSize = -1;
    }

    private bool hasCopyData;

    private PBUserCopyData copyData_ = new PBUserCopyData();

    public bool HasCopyData {
      get { return hasCopyData; }
    }

    public PBUserCopyData CopyData {
      get { return copyData_; }
      set { SetCopyData(value); }
    }

    public void SetCopyData(PBUserCopyData value) {
      hasCopyData = true;
      copyData_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) {
        return size;
      }

      size = 0;
      {
        // All four are counted regardless of has-flags; for example, bodies of 0, 0, 0 and 130
        // bytes give 2 + 2 + 2 + (1 + 2 + 130) = 139.
        int msgSize = Battle.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      {
        int msgSize = BagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      {
        int msgSize = CopyData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      // The setters reset the cached total; editing Battle or the user data through their own
      // setters after the first size call leaves it wrong.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      // Order and length prefixes match SerializedSize; each prefix must equal what the nested
      // WriteTo emits right after it.
      output.WriteTag(1, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) Battle.SerializedSize());
      Battle.WriteTo(output);
      output.WriteTag(2, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
      output.WriteTag(3, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
      output.WriteTag(4, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) CopyData.SerializedSize());
      CopyData.WriteTo(output);
    }

    /// <summary>
    /// Fills and returns _base. Empty input leaves it unchanged, and tags for fields this class
    /// does not list are skipped.
    /// </summary>
    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCPVPBattleData _this = (SCPVPBattleData) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          // Tag 10 is field 1, length-delimited; ReadMessage fills a new DataBattle, which then
          // replaces the current one and sets hasBattle.
          case 10: {
            DataBattle subMessage = new DataBattle();
            input.ReadMessage(subMessage);
            _this.Battle = subMessage;
            break;
          }
          case 18: {
            PBUserBaseData subMessage = new PBUserBaseData();
            input.ReadMessage(subMessage);
            _this.BaseData = subMessage;
            break;
          }
          case 26: {
            PBUserBagData subMessage = new PBUserBagData();
            input.ReadMessage(subMessage);
            _this.BagData = subMessage;
            break;
          }
          case 34: {
            PBUserCopyData subMessage = new PBUserCopyData();
            input.ReadMessage(subMessage);
            _this.CopyData = subMessage;
            break;
          }
        }
      }

      return _this;
    }

    /// <summary>
    /// Returns true while nothing has been set, because no field is required; messages read by
    /// MergeFrom set their flags and are checked.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBattle) {
        if (!Battle.IsInitialized()) return false;
      }
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      if (HasCopyData) {
        if (!CopyData.IsInitialized()) return false;
      }
      return true;
    }
    #endregion

  }

}
