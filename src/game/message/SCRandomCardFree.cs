/*
 * Encodes a server-to-client packet of an int templateID plus PBUserBaseData and PBUserBagData
 * messages in Protocol Buffers wire format. Setters mark presence and clear the cached size.
 * SerializedSize and WriteTo emit templateID only when it is set but always emit both nested
 * messages, in field order. MergeFrom reads tags 8, 18 and 26 into the object passed, replacing
 * nested messages. IsInitialized requires no field and checks only the nested messages that were
 * set.
 */
using System;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.DescriptorProtos;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers;
namespace game.message {
  [Serializable]
  public class SCRandomCardFree : PacketDistributed {

    #region Generated Fields

    public const int templateIDFieldNumber = 1;

    public const int baseDataFieldNumber = 2;

    public const int bagDataFieldNumber = 3;

    #endregion

    #region Generated Public Properties and methods

    private bool hasTemplateID;

    /// <summary>
    /// Reads as 0 while unset; HasTemplateID tells an unset id from a set 0.
    /// </summary>
    private int templateID_;

    public bool HasTemplateID {
      get { return hasTemplateID; }
    }

    public int TemplateID {
      get { return templateID_; }
      set { SetTemplateID(value); }
    }

    public void SetTemplateID(int value) {
      hasTemplateID = true;
      templateID_ = value;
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

    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) {
        return size;
      }

      size = 0;
      if (HasTemplateID) {
        // TemplateID 1000 needs a 2-byte varint, so 3 bytes with its tag; a negative id takes 11.
        size += CodedOutputStream.ComputeInt32Size(1, TemplateID);
      }
      {
        // Counted even when hasBaseData is false, because the default empty message is written as
        // well.
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      {
        int msgSize = BagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      // Cached after the first call until a setter changes a field.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasTemplateID) {
        output.WriteInt32(1, TemplateID);
      }
      output.WriteTag(2, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
      output.WriteTag(3, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
    }

    /// <summary>
    /// Fills _base and returns it; tags for fields this class does not list are skipped.
    /// </summary>
    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCRandomCardFree _this = (SCRandomCardFree) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.TemplateID = input.ReadInt32();
            break;
          }
          case 18: {
            PBUserBaseData subMessage = new PBUserBaseData();
            input.ReadMessage(subMessage);
            _this.BaseData = subMessage;
            break;
          }
          // Tag 26 is field 3, length-delimited; a second occurrence replaces the first bag data.
          case 26: {
            PBUserBagData subMessage = new PBUserBagData();
            input.ReadMessage(subMessage);
            _this.BagData = subMessage;
            break;
          }
        }
      }

      return _this;
    }

    /// <summary>
    /// templateID is not checked, so a packet without it still passes.
    /// </summary>
    public override bool IsInitialized() {
      if (HasBaseData) {
        if (!BaseData.IsInitialized()) return false;
      }
      if (HasBagData) {
        if (!BagData.IsInitialized()) return false;
      }
      return true;
    }
    #endregion

  }

}
