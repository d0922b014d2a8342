/*
 * Encodes a server-to-client packet of an int result, a PBUserBagData, an int score and a
 * PBUserBaseData in Protocol Buffers wire format. Fields are sized and written in number order 1
 * to 4: the two ints only when their flag is set, the two nested messages always. MergeFrom
 * decodes tags 8, 18, 24 and 34 into the object passed in. IsInitialized requires result but not
 * the score.
 */
using System;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.DescriptorProtos;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers;
namespace game.message {
  [Serializable]
  public class SCPVPShopRet : PacketDistributed {

    #region Generated Fields

    /// <summary>
    /// Tags are the number times 8 plus the wire type, so the two ints use 8 and 24 and the two
    /// messages use 18 and 34.
    /// </summary>
    public const int resultFieldNumber = 1;

    public const int baseBagDataFieldNumber = 2;

    public const int nScoreFieldNumber = 3;

    public const int baseDataFieldNumber = 4;

    #endregion

    #region Generated Public Properties and methods

    private bool hasResult;

    private int result_;

    public bool HasResult {
      get { return hasResult; }
    }

    public int Result {
      get { return result_; }
      set { SetResult(value); }
    }

    public void SetResult(int value) {
      hasResult = true;
      result_ = value;
      memoizedSerializedSize = -1;
    }

    private bool hasBaseBagData;

    /// <summary>
    /// Holds a PBUserBagData under field 2; field 4 holds the PBUserBaseData.
    /// </summary>
    private PBUserBagData baseBagData_ = new PBUserBagData();

    public bool HasBaseBagData {
      get { return hasBaseBagData; }
    }

    public PBUserBagData BaseBagData {
      get { return baseBagData_; }
      set { SetBaseBagData(value); }
    }

    public void SetBaseBagData(PBUserBagData value) {
      hasBaseBagData = true;
      baseBagData_ = value;
      memoizedSerializedSize = -1;
    }

    private bool hasNScore;

    private int nScore_;

    public bool HasNScore {
      get { return hasNScore; }
    }

    public int NScore {
      get { return nScore_; }
      set { SetNScore(value); }
    }

    /// <summary>
    /// Marks the score present even for 0, so a set 0 is written while an unset score is omitted.
    /// </summary>
    public void SetNScore(int value) {
      hasNScore = true;
      nScore_ = value;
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

    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) {
        return size;
      }

      size = 0;
      if (HasResult) {
        size += CodedOutputStream.ComputeInt32Size(1, Result);
      }
      {
        int msgSize = BaseBagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      // An optional int sits between the two messages to keep field-number order; NScore 300 costs
      // 1 tag byte plus 2 varint bytes = 3.
      if (HasNScore) {
        size += CodedOutputStream.ComputeInt32Size(3, NScore);
      }
      {
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      // The cached size stays until a setter changes a field.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasResult) {
        output.WriteInt32(1, Result);
      }
      output.WriteTag(2, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseBagData.SerializedSize());
      BaseBagData.WriteTo(output);
      if (HasNScore) {
        output.WriteInt32(3, NScore);
      }
      output.WriteTag(4, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
    }

    /// <summary>
    /// The last occurrence of each field wins, and nested messages are replaced rather than merged.
    /// </summary>
    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCPVPShopRet _this = (SCPVPShopRet) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.Result = input.ReadInt32();
            break;
          }
          case 18: {
            PBUserBagData subMessage = new PBUserBagData();
            input.ReadMessage(subMessage);
            _this.BaseBagData = subMessage;
            break;
          }
          // Tag 24 is field 3 as a varint.
          case 24: {
            _this.NScore = input.ReadInt32();
            break;
          }
          case 34: {
            PBUserBaseData subMessage = new PBUserBaseData();
            input.ReadMessage(subMessage);
            _this.BaseData = subMessage;
            break;
          }
        }
      }

      return _this;
    }

    /// <summary>
    /// Result is the only required field; NScore may be absent.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasResult) return false;
      if (HasBaseBagData) {
        if (!BaseBagData.IsInitialized()) return false;
      }
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      return true;
    }
    #endregion

  }

}
