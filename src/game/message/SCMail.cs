/*
 * Defines three server-to-client mail packets that encode their fields in Protocol Buffers wire
 * format through the PacketDistributed overrides. Each setter records a has-flag and clears the
 * cached size. SerializedSize computes and caches the byte count, and WriteTo emits the fields in
 * field-number order. MergeFrom reads tags until the input ends, filling the object it is handed.
 * SCMailSystem carries an int and two nested user-data messages, while SCMailSend and SCMailRead
 * each carry one required int state.
 */
using System;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.DescriptorProtos;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers;
namespace game.message {
  [Serializable]
  public class SCMailSystem : PacketDistributed {

    #region Generated Fields

    /// <summary>
    /// A tag is the field number times 8 plus the wire type, so item_type as a varint is 8 and
    /// baseData as a length-delimited message is 2*8+2 = 18; these are the values the MergeFrom
    /// switch matches.
    /// </summary>
    public const int item_typeFieldNumber = 1;

    public const int baseDataFieldNumber = 2;

    public const int bagDataFieldNumber = 3;

    #endregion

    #region Generated Public Properties and methods

    private bool hasItem_type;

    private int item_type_;

    public bool HasItem_type {
      get { return hasItem_type; }
    }

    public int Item_type {
      get { return item_type_; }
      set { SetItem_type(value); }
    }

    public void SetItem_type(int value) {
      hasItem_type = true;
      item_type_ = value;
      memoizedSerializedSize = -1;
    }

    private bool hasBaseData;

    /// <summary>
    /// Starts as an empty message, so BaseData returns null only if null is assigned, while
    /// hasBaseData stays false until a setter runs.
    /// </summary>
    private PBUserBaseData baseData_ = new PBUserBaseData();

    public bool HasBaseData {
      get { return hasBaseData; }
    }

    public PBUserBaseData BaseData {
      get { return baseData_; }
      set { SetBaseData(value); }
    }

    /// <summary>
    /// Keeps the caller's reference as given and sets the flag even for null; a null value makes
    /// SerializedSize and WriteTo throw NullReferenceException when they call into it.
    /// </summary>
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
      if (HasItem_type) {
        // item_type 5 costs 1 tag byte plus 1 value byte = 2; a negative value takes 10 value
        // bytes because int32 is sign-extended to 64 bits in a varint.
        size += CodedOutputStream.ComputeInt32Size(1, Item_type);
      }
      {
        // Nested messages are counted whether or not their flag is set: 1 tag byte, a length
        // varint, then the body. A 0-byte body still costs 2 bytes, and a 200-byte body costs 1 +
        // 2 + 200 = 203.
        int msgSize = BaseData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      {
        int msgSize = BagData.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeRawVarint32Size((uint)msgSize) + msgSize;
      }
      // The size is cached on first call and cleared by the setters; changing a nested message
      // through its own setters afterwards leaves this count stale.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasItem_type) {
        output.WriteInt32(1, Item_type);
      }
      // Both nested messages are written unconditionally to match SerializedSize; each length
      // prefix has to equal the bytes the following WriteTo emits, or a reader loses its place.
      output.WriteTag(2, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BaseData.SerializedSize());
      BaseData.WriteTo(output);
      output.WriteTag(3, WireFormat.WireType.LengthDelimited);
      output.WriteRawVarint32((uint) BagData.SerializedSize());
      BagData.WriteTo(output);
    }

    /// <summary>
    /// Fills _base rather than this instance and returns it; a _base of another packet type throws
    /// InvalidCastException at the cast.
    /// </summary>
    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCMailSystem _this = (SCMailSystem) _base;
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; tags not listed are
      // skipped by default.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.Item_type = input.ReadInt32();
            break;
          }
          // Tag 18 is field 2, length-delimited. Each occurrence builds a fresh message and
          // replaces BaseData instead of merging into it, so the last one read wins.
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
        }
      }

      return _this;
    }

    /// <summary>
    /// Only item_type is required; nested messages are checked only when their flag is set, so the
    /// default empty ones are never inspected.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasItem_type) return false;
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

  /// <summary>
  /// Same scheme with a single int under field 1, tag 8; while state is unset the body is 0 bytes.
  /// </summary>
  [Serializable]
  public class SCMailSend : PacketDistributed {

    #region Generated Fields

    public const int stateFieldNumber = 1;

    #endregion

    #region Generated Public Properties and methods

    private bool hasState;

    private int state_;

    public bool HasState {
      get { return hasState; }
    }

    public int State {
      get { return state_; }
      set { SetState(value); }
    }

    public void SetState(int value) {
      hasState = true;
      state_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) {
        return size;
      }

      size = 0;
      if (HasState) {
        // Once set, a state of 0 still costs 2 bytes, because the has-flag rather than the value
        // decides whether it is written.
        size += CodedOutputStream.ComputeInt32Size(1, State);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasState) {
        output.WriteInt32(1, State);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCMailSend _this = (SCMailSend) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.State = input.ReadInt32();
            break;
          }
        }
      }

      return _this;
    }

    /// <summary>
    /// Fails until state is set through SetState or read from tag 8.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasState) return false;
      return true;
    }
    #endregion

  }

  /// <summary>
  /// Same layout as SCMailSend: one int state under field 1, which IsInitialized requires.
  /// </summary>
  [Serializable]
  public class SCMailRead : PacketDistributed {

    #region Generated Fields

    public const int stateFieldNumber = 1;

    #endregion

    #region Generated Public Properties and methods

    private bool hasState;

    private int state_;

    public bool HasState {
      get { return hasState; }
    }

    public int State {
      get { return state_; }
      set { SetState(value); }
    }

    public void SetState(int value) {
      hasState = true;
      state_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) {
        return size;
      }

      size = 0;
      if (HasState) {
        size += CodedOutputStream.ComputeInt32Size(1, State);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasState) {
        output.WriteInt32(1, State);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCMailRead _this = (SCMailRead) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.State = input.ReadInt32();
            break;
          }
        }
      }

      return _this;
    }

    public override bool IsInitialized() {
      if (!hasState) return false;
      return true;
    }
    #endregion

  }

}
