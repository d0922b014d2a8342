/*
 * Defines server-to-client protobuf message classes. Each one derives from PacketDistributed and
 * holds its fields, a has-flag for each singular scalar and nested field, and a cached encoded
 * size. Setters and Add methods store a value, set the has-flag and reset the cache to -1.
 * SerializedSize rebuilds that cache from the fields, and WriteTo emits the same fields in
 * field-number order, writing each nested message's length just before its bytes. MergeFrom reads
 * tags until the stream yields 0, routes known tags to setters or Add calls and skips the rest,
 * while IsInitialized checks required scalars and nested messages.
 */
using System;
using System.Collections.Generic;

namespace game.message {
/// <summary>
/// Error message with a required int Type (field 1), an optional string Version (field 2) and two
/// repeated parameter lists: ints on field 3 and strings on field 4.
/// </summary>
[Serializable]
public class SCErrorMsg : PacketDistributed {

    #region Protobuf 字段
    /// <summary>
    /// Field numbers here must agree with the literal tags in MergeFrom. A tag is field number × 8
    /// + wire type, so field 1 as a varint is 8 and field 2 as a length-delimited string is 18.
    /// </summary>
    public const int typeFieldNumber = 1;
    /// <summary>
    /// Kept apart from type_ because 0 is both the default and a legal value. Only this flag
    /// decides whether field 1 is sized and written, and whether IsInitialized passes.
    /// </summary>
    private bool hasType;
    private int type_ = default(int);

    public const int versionFieldNumber = 2;
    private bool hasVersion;
    private string version_ = "";

    public const int msgParam1FieldNumber = 3;
    /// <summary>
    /// Repeated int field. Values keep insertion order, which is the order WriteTo emits them and
    /// the order MergeFrom appends them.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<int> msgParam1_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();

    public const int msgParam2FieldNumber = 4;
    private Google.ProtocolBuffers.Collections.PopsicleList<string> msgParam2_ = new Google.ProtocolBuffers.Collections.PopsicleList<string>();
    
    #endregion
    
    #region Protobuf 序列化
    /// <summary>
    /// -1 means the size is not yet known. Any other value is a size already computed, since a real
    /// size can be 0 but never negative.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public SCErrorMsg() {}

    #region 访问器
    public bool HasType {
        get { return hasType; }
    }
    public int Type {
        get { return type_; }
        set { SetType(value); }
    }
    /// <summary>
    /// Setting marks the field present even when the value is 0, and drops the cached size because
    /// the encoded length can change with the value.
    /// </summary>
    public void SetType(int value) {
        hasType = true;
        type_ = value;
        memoizedSerializedSize = -1;
    }

    public bool HasVersion {
        get { return hasVersion; }
    }
    public string Version {
        get { return version_; }
        set { SetVersion(value); }
    }
    /// <summary>
    /// Setting any string, including "", makes HasVersion true, so field 2 is then written with at
    /// least its tag and a length byte.
    /// </summary>
    public void SetVersion(string value) {
        hasVersion = true;
        version_ = value;
        memoizedSerializedSize = -1;
    }

    /// <summary>
    /// A list view for reading. Appends go through AddMsgParam1 so that the cached size is cleared
    /// at the same time.
    /// </summary>
    public IList<int> msgParam1List {
        get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(msgParam1_); }
    }
    public int msgParam1Count {
        get { return msgParam1_.Count; }
    }
    /// <summary>
    /// index must lie between 0 and msgParam1Count - 1.
    /// </summary>
    public int GetMsgParam1(int index) {
        return msgParam1_[index];
    }
    /// <summary>
    /// Appends without checking for duplicates. Each value later becomes its own tagged entry on
    /// the wire, and the cache is cleared so SerializedSize counts it.
    /// </summary>
    public void AddMsgParam1(int value) {
        msgParam1_.Add(value); 
        memoizedSerializedSize = -1;
    }

    public IList<string> msgParam2List {
        get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<string>(msgParam2_); }
    }
    public int msgParam2Count {
        get { return msgParam2_.Count; }
    }
    public string GetMsgParam2(int index) {
        return msgParam2_[index];
    }
    /// <summary>
    /// Same rule as AddMsgParam1 for the string list: duplicates are kept and the cached size is
    /// reset.
    /// </summary>
    public void AddMsgParam2(string value) {
        msgParam2_.Add(value); 
        memoizedSerializedSize = -1;
    }
    #endregion

    #region 序列化
    /// <summary>
    /// The size is computed once and cached. Setters and Add calls reset
    /// memoizedSerializedSize, so a change made after the first call is counted.
    /// </summary>
    public override int SerializedSize() {
        // Fast path taken when no setter or Add call has run since the last computation.
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        if (HasType) {
            // Tag byte plus varint value. For example, Type 300 costs 1 + 2 = 3 bytes, while a
            // negative int32 is sign-extended to 10 value bytes, for 11 in total.
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Type);
        }
        if (HasVersion) {
            // Tag, length prefix and UTF-8 bytes. For example, Version "abc" costs 1 + 1 + 3 = 5
            // bytes.
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Version);
        }
        {
            // Repeated ints are sized unpacked. Value bytes are summed here and one tag byte per
            // element is added after, so [1, 300] gives (1 + 2) + 2 = 5.
            int dataSize = 0;
            foreach (int element in msgParam1List) {
                dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
            }
            size += dataSize;
            // 1 is the size of tag 24, field 3 as a varint, which fits in one byte.
            size += 1 * msgParam1_.Count;
        }
        {
            int dataSize = 0;
            foreach (string element in msgParam2List) {
                // The tagless overload counts a length prefix plus the bytes of each string. For
                // example, ["ok", "x"] gives 3 + 2 = 5, and the two tag bytes added below bring
                // the total to 7.
                dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(element);
            }
            size += dataSize;
            size += 1 * msgParam2_.Count;
        }
        // This cache is cleared only by this class's own setters and Add methods.
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        // Fills the cache before writing. The writes below follow the same presence rules and
        // field order that SerializedSize counted.
        int size = SerializedSize();
        if (HasType) {
            output.WriteInt32(1, Type);
        }
        if (HasVersion) {
            output.WriteString(2, Version);
        }
        // Each element gets its own field-3 tag, matching the one byte per element counted in
        // SerializedSize. An empty list writes nothing.
        if (msgParam1_.Count > 0) {
            foreach (int element in msgParam1List) {
                output.WriteInt32(3, element);
            }
        }
        if (msgParam2_.Count > 0) {
            foreach (string element in msgParam2List) {
                output.WriteString(4, element);
            }
        }
    }
    /// <summary>
    /// Merges into _base, which must be an SCErrorMsg or the cast throws InvalidCastException. A
    /// singular field read twice keeps the later value, while repeated fields append to whatever
    /// the message already holds.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        SCErrorMsg _this_msg = (SCErrorMsg) _base;
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop and returns the filled
        // message.
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        // Tag 8 is field 1 as a varint. Assigning through Type also sets hasType
                        // and clears the cache.
                        _this_msg.Type = input.ReadInt32();
                        break;
                    }
                    if ((18) == tag) {
                        // Tag 18 is field 2, length-delimited. Going through the setter sets
                        // hasVersion.
                        _this_msg.Version = input.ReadString();
                        break;
                    }
                    if ((24) == tag) {
                        // Tag 24 is field 3 as a varint, and each occurrence appends one int. For
                        // example, three such tags give msgParam1Count 3.
                        _this_msg.AddMsgParam1(input.ReadInt32());
                        break;
                    }
                    if ((34) == tag) {
                        // Tag 34 is field 4, length-delimited, and each occurrence appends one
                        // string.
                        _this_msg.AddMsgParam2(input.ReadString());
                        break;
                    }
                    // Tags not matched above are passed to SkipField, and the loop continues with
                    // the next tag. This also applies to a known field number that arrives with a
                    // different wire type.
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    /// <summary>
    /// Only field 1 is required. Version and both lists may be absent or empty.
    /// </summary>
    public override bool IsInitialized() {
        if (!hasType) return false;
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Reply with a required int Templet_id (field 1) and two nested messages: PBUserBagData on field 2
/// and PBUserBaseData on field 3.
/// </summary>
[Serializable]
public class SCFinishTask : PacketDistributed {

    #region Protobuf 字段
    public const int templet_idFieldNumber = 1;
    private bool hasTemplet_id;
    private int templet_id_ = default(int);

    public const int bagDataFieldNumber = 2;
    private bool hasBagData;
    /// <summary>
    /// Nested fields start as new instances, so BagData can be read and sized before anything is
    /// set. hasBagData stays false until SetBagData runs.
    /// </summary>
    private PBUserBagData bagData_ = new PBUserBagData();

    public const int baseDataFieldNumber = 3;
    private bool hasBaseData;
    private PBUserBaseData baseData_ = new PBUserBaseData();
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCFinishTask() {}

    #region 访问器
    public bool HasTemplet_id {
        get { return hasTemplet_id; }
    }
    public int Templet_id {
        get { return templet_id_; }
        set { SetTemplet_id(value); }
    }
    /// <summary>
    /// Marks field 1 present and drops the cached size, the same pattern as every scalar setter
    /// here.
    /// </summary>
    public void SetTemplet_id(int value) {
        hasTemplet_id = true;
        templet_id_ = value;
        memoizedSerializedSize = -1;
    }

    public bool HasBagData {
        get { return hasBagData; }
    }
    public PBUserBagData BagData {
        get { return bagData_; }
        set { SetBagData(value); }
    }
    /// <summary>
    /// Keeps the reference it is given. Later changes inside value reset only that object's own
    /// cache, not this message's memoizedSerializedSize.
    /// </summary>
    public void SetBagData(PBUserBagData value) {
        hasBagData = true;
        bagData_ = value;
        memoizedSerializedSize = -1;
    }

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
    #endregion

    #region 序列化
    public override int SerializedSize() {
        // Returns the cached size when no setter of this class has run since the last call.
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        if (HasTemplet_id) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Templet_id);
        }
        {
            // The nested message is counted whether or not HasBagData is set, because WriteTo
            // writes it unconditionally. For example, a nested size of 200 costs 1 tag byte + 2
            // length bytes + 200 = 203, and a nested size of 0 still costs 2.
            int msgSize = BagData.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        {
            // Same framing for field 3, with the tag byte 26.
            int msgSize = BaseData.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        // Fills the cache, including the nested messages' own caches, before the nested sizes are
        // read again below.
        int size = SerializedSize();
        if (HasTemplet_id) {
            output.WriteInt32(1, Templet_id);
        }
        {
            // Length-delimited framing: tag, then the nested size as a varint, then the nested
            // bytes. The length written and the bytes BagData.WriteTo emits both come from the
            // same object, so they stay in step.
            output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) BagData.SerializedSize());
            BagData.WriteTo(output);
        }
        {
            // Base data on field 3 goes after bag data, in field-number order, matching
            // SerializedSize.
            output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) BaseData.SerializedSize());
            BaseData.WriteTo(output);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        // _base must be an SCFinishTask. A singular field read twice keeps the later value.
        SCFinishTask _this_msg = (SCFinishTask) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        _this_msg.Templet_id = input.ReadInt32();
                        break;
                    }
                    if ((18) == tag) {
                        // A new instance is parsed and then swapped in, so a second field-2 entry
                        // replaces the earlier bag data instead of merging into it.
                        PBUserBagData subBuilder = new PBUserBagData();
                        input.ReadMessage(subBuilder);
                        _this_msg.BagData = subBuilder;
                        break;
                    }
                    if ((26) == tag) {
                        // Tag 26 is field 3, length-delimited, parsed as PBUserBaseData and stored
                        // through the setter so hasBaseData becomes true.
                        PBUserBaseData subBuilder = new PBUserBaseData();
                        input.ReadMessage(subBuilder);
                        _this_msg.BaseData = subBuilder;
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    public override bool IsInitialized() {
        // Templet_id is required. Nested messages are checked only when their has-flag is set,
        // even though WriteTo writes them either way.
        if (!hasTemplet_id) return false;
        if (HasBagData) {if (!BagData.IsInitialized()) return false;}
        if (HasBaseData) {if (!BaseData.IsInitialized()) return false;}
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Friend list reply with required Friends_num and Friends_max ints (fields 1 and 2) and a repeated
/// PBFriend list on field 3.
/// </summary>
[Serializable]
public class SCFriendsList : PacketDistributed {

    #region Protobuf 字段
    public const int friends_numFieldNumber = 1;
    private bool hasFriends_num;
    private int friends_num_ = default(int);

    public const int friends_maxFieldNumber = 2;
    private bool hasFriends_max;
    private int friends_max_ = default(int);

    public const int friendsListFieldNumber = 3;
    /// <summary>
    /// Repeated message field. It has no has-flag, so absence means an empty list.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<PBFriend> friendsList_ = new Google.ProtocolBuffers.Collections.PopsicleList<PBFriend>();
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCFriendsList() {}

    #region 访问器
    public bool HasFriends_num {
        get { return hasFriends_num; }
    }
    public int Friends_num {
        get { return friends_num_; }
        set { SetFriends_num(value); }
    }
    /// <summary>
    /// Marks field 1 present. A value of 0 is still written once set.
    /// </summary>
    public void SetFriends_num(int value) {
        hasFriends_num = true;
        friends_num_ = value;
        memoizedSerializedSize = -1;
    }

    public bool HasFriends_max {
        get { return hasFriends_max; }
    }
    public int Friends_max {
        get { return friends_max_; }
        set { SetFriends_max(value); }
    }
    public void SetFriends_max(int value) {
        hasFriends_max = true;
        friends_max_ = value;
        memoizedSerializedSize = -1;
    }

    /// <summary>
    /// A list view for reading. Appends go through AddFriendsList so the cache is also cleared.
    /// </summary>
    public IList<PBFriend> friendsListList {
        get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<PBFriend>(friendsList_); }
    }
    public int friendsListCount {
        get { return friendsList_.Count; }
    }
    public PBFriend GetFriendsList(int index) {
        return friendsList_[index];
    }
    /// <summary>
    /// Appends an entry and drops the cached size. Changes made later inside the PBFriend itself do
    /// not reset this cache.
    /// </summary>
    public void AddFriendsList(PBFriend value) {
        friendsList_.Add(value); 
        memoizedSerializedSize = -1;
    }
    #endregion

    #region 序列化
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        if (HasFriends_num) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Friends_num);
        }
        if (HasFriends_max) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Friends_max);
        }
        // Each friend is framed on its own: tag 26 (1 byte), a length varint, then its bytes. For
        // example, two friends of 10 and 130 bytes give (1 + 1 + 10) + (1 + 2 + 130) = 145.
        foreach (PBFriend element in friendsListList) {
            int msgSize = element.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        int size = SerializedSize();
        if (HasFriends_num) {
            output.WriteInt32(1, Friends_num);
        }
        if (HasFriends_max) {
            output.WriteInt32(2, Friends_max);
        }
        // Written in list order, using the same per-element sizes that were summed above.
        foreach (PBFriend element in friendsListList) {
            output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) element.SerializedSize());
            element.WriteTo(output);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        // _base must be an SCFriendsList. Parsed friends are appended after any already present.
        SCFriendsList _this_msg = (SCFriendsList) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        _this_msg.Friends_num = input.ReadInt32();
                        break;
                    }
                    // Tag 16 is field 2 as a varint.
                    if ((16) == tag) {
                        _this_msg.Friends_max = input.ReadInt32();
                        break;
                    }
                    // Tag 26 is field 3, length-delimited. Each occurrence is parsed into a new
                    // PBFriend and appended.
                    if ((26) == tag) {
                        PBFriend subBuilder = new PBFriend();
                        input.ReadMessage(subBuilder);
                        _this_msg.AddFriendsList(subBuilder);
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    /// <summary>
    /// Both counters are required, and each friend entry must pass its own check. An empty list
    /// passes.
    /// </summary>
    public override bool IsInitialized() {
        if (!hasFriends_num) return false;
        if (!hasFriends_max) return false;
        foreach (PBFriend element in friendsListList) {
            if (!element.IsInitialized()) return false;
        }
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Reply with a required int Result (field 1) and three nested messages that are always serialized:
/// bag data on field 2, base data on field 3 and copy data on field 4.
/// </summary>
[Serializable]
public class SCGMcmds : PacketDistributed {

    #region Protobuf 字段
    public const int resultFieldNumber = 1;
    private bool hasResult;
    private int result_ = default(int);

    public const int bagDataFieldNumber = 2;
    private bool hasBagData;
    private PBUserBagData bagData_ = new PBUserBagData();

    public const int baseDataFieldNumber = 3;
    private bool hasBaseData;
    private PBUserBaseData baseData_ = new PBUserBaseData();

    public const int copyDataFieldNumber = 4;
    private bool hasCopyData;
    /// <summary>
    /// Like the other nested fields, it starts as a new PBUserCopyData, so CopyData can be sized
    /// and written before anything is set.
    /// </summary>
    private PBUserCopyData copyData_ = new PBUserCopyData();
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCGMcmds() {}

    #region 访问器
    public bool HasResult {
        get { return hasResult; }
    }
    public int Result {
        get { return result_; }
        set { SetResult(value); }
    }
    /// <summary>
    /// Marks Result present, which is the only condition IsInitialized places on scalars here.
    /// </summary>
    public void SetResult(int value) {
        hasResult = true;
        result_ = value;
        memoizedSerializedSize = -1;
    }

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

    public bool HasCopyData {
        get { return hasCopyData; }
    }
    public PBUserCopyData CopyData {
        get { return copyData_; }
        set { SetCopyData(value); }
    }
    /// <summary>
    /// Keeps the given reference and clears only this message's cache.
    /// </summary>
    public void SetCopyData(PBUserCopyData value) {
        hasCopyData = true;
        copyData_ = value;
        memoizedSerializedSize = -1;
    }
    #endregion

    #region 序列化
    public override int SerializedSize() {
        // Returns the cached size when nothing has been set since the last call.
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        if (HasResult) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Result);
        }
        {
            // Each of the three nested messages costs tag + length varint + body, whatever its
            // has-flag.
            int msgSize = BagData.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        {
            int msgSize = BaseData.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        {
            // Field 4 with wire type 2 gives tag 34, which is still one byte, so ComputeTagSize(4)
            // is 1.
            int msgSize = CopyData.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(4) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        // Fills the cache first. The four fields below are then written in field-number order.
        int size = SerializedSize();
        if (HasResult) {
            output.WriteInt32(1, Result);
        }
        {
            output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) BagData.SerializedSize());
            BagData.WriteTo(output);
        }
        {
            output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) BaseData.SerializedSize());
            BaseData.WriteTo(output);
        }
        {
            // Copy data goes last, as field 4, with its length written before its bytes.
            output.WriteTag(4, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) CopyData.SerializedSize());
            CopyData.WriteTo(output);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        // _base must be an SCGMcmds. A later copy of a nested field replaces the earlier one.
        SCGMcmds _this_msg = (SCGMcmds) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        _this_msg.Result = input.ReadInt32();
                        break;
                    }
                    if ((18) == tag) {
                        PBUserBagData subBuilder = new PBUserBagData();
                        input.ReadMessage(subBuilder);
                        _this_msg.BagData = subBuilder;
                        break;
                    }
                    if ((26) == tag) {
                        PBUserBaseData subBuilder = new PBUserBaseData();
                        input.ReadMessage(subBuilder);
                        _this_msg.BaseData = subBuilder;
                        break;
                    }
                    // Here tag 34 is field 4, length-delimited, parsed as PBUserCopyData, unlike
                    // SCErrorMsg where the same tag appends a string.
                    if ((34) == tag) {
                        PBUserCopyData subBuilder = new PBUserCopyData();
                        input.ReadMessage(subBuilder);
                        _this_msg.CopyData = subBuilder;
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    public override bool IsInitialized() {
        // Only Result is required. Each nested message is checked only when its has-flag is set.
        if (!hasResult) return false;
        if (HasBagData) {if (!BagData.IsInitialized()) return false;}
        if (HasBaseData) {if (!BaseData.IsInitialized()) return false;}
        if (HasCopyData) {if (!CopyData.IsInitialized()) return false;}
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Gamble reply with a repeated int list of template IDs (field 1), PBUserBaseData on field 2 and
/// PBUserBagData on field 3. No scalar field is required.
/// </summary>
[Serializable]
public class SCGambleRet : PacketDistributed {

    #region Protobuf 字段
    public const int templateIDFieldNumber = 1;
    /// <summary>
    /// Repeated field 1, so there is no has-flag. An absent field reads as an empty list.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<int> templateID_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();

    public const int baseDataFieldNumber = 2;
    private bool hasBaseData;
    /// <summary>
    /// Here BaseData is field 2 and BagData field 3, the reverse of SCFinishTask and SCGMcmds, so
    /// tags 18 and 26 map to the opposite types.
    /// </summary>
    private PBUserBaseData baseData_ = new PBUserBaseData();

    public const int bagDataFieldNumber = 3;
    private bool hasBagData;
    private PBUserBagData bagData_ = new PBUserBagData();
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCGambleRet() {}

    #region 访问器
    public IList<int> templateIDList {
        get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<int>(templateID_); }
    }
    public int templateIDCount {
        get { return templateID_.Count; }
    }
    public int GetTemplateID(int index) {
        return templateID_[index];
    }
    /// <summary>
    /// Appends one ID, keeps duplicates and clears the cached size.
    /// </summary>
    public void AddTemplateID(int value) {
        templateID_.Add(value); 
        memoizedSerializedSize = -1;
    }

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
    #endregion

    #region 序列化
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        {
            // IDs are sized unpacked. For example, [5, 200] gives value bytes 1 + 2 = 3, plus one
            // tag byte each, for 5 in total.
            int dataSize = 0;
            foreach (int element in templateIDList) {
                dataSize += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32SizeNoTag(element);
            }
            size += dataSize;
            // 1 is the size of tag 8, field 1 as a varint, counted once per ID.
            size += 1 * templateID_.Count;
        }
        {
            // Both nested messages are counted even when their has-flags are false, because
            // WriteTo writes them unconditionally.
            int msgSize = BaseData.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(2) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        {
            int msgSize = BagData.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(3) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        int size = SerializedSize();
        // An empty list writes nothing. Otherwise each ID goes out with its own tag 8.
        if (templateID_.Count > 0) {
            foreach (int element in templateIDList) {
                output.WriteInt32(1, element);
            }
        }
        {
            // Base data comes before bag data here because it has the lower field number.
            output.WriteTag(2, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) BaseData.SerializedSize());
            BaseData.WriteTo(output);
        }
        {
            output.WriteTag(3, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) BagData.SerializedSize());
            BagData.WriteTo(output);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        // _base must be an SCGambleRet. IDs read are appended after any already present.
        SCGambleRet _this_msg = (SCGambleRet) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        // Tag 8 appends instead of setting. For example, three entries in the
                        // stream give templateIDCount 3.
                        _this_msg.AddTemplateID(input.ReadInt32());
                        break;
                    }
                    if ((18) == tag) {
                        // Tag 18 is field 2, parsed as PBUserBaseData in this class.
                        PBUserBaseData subBuilder = new PBUserBaseData();
                        input.ReadMessage(subBuilder);
                        _this_msg.BaseData = subBuilder;
                        break;
                    }
                    if ((26) == tag) {
                        // Tag 26 is field 3, parsed as PBUserBagData in this class.
                        PBUserBagData subBuilder = new PBUserBagData();
                        input.ReadMessage(subBuilder);
                        _this_msg.BagData = subBuilder;
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    public override bool IsInitialized() {
        // With no required scalars, a message with an empty ID list passes as long as each nested
        // message whose has-flag is set passes its own check.
        if (HasBaseData) {if (!BaseData.IsInitialized()) return false;}
        if (HasBagData) {if (!BagData.IsInitialized()) return false;}
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Reply with a required int64 Friend_guid on field 1 and a required int New_power_num on field 3.
/// No field 2 is declared.
/// </summary>
[Serializable]
public class SCGetFriendPower : PacketDistributed {

    #region Protobuf 字段
    public const int friend_guidFieldNumber = 1;
    private bool hasFriend_guid;
    /// <summary>
    /// A 64-bit value, sized and written with the Int64 calls rather than the Int32 ones.
    /// </summary>
    private long friend_guid_ = default(long);

    public const int new_power_numFieldNumber = 3;
    private bool hasNew_power_num;
    private int new_power_num_ = default(int);
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCGetFriendPower() {}

    #region 访问器
    public bool HasFriend_guid {
        get { return hasFriend_guid; }
    }
    public long Friend_guid {
        get { return friend_guid_; }
        set { SetFriend_guid(value); }
    }
    /// <summary>
    /// Marks the guid present. A guid of 0 is still written once set.
    /// </summary>
    public void SetFriend_guid(long value) {
        hasFriend_guid = true;
        friend_guid_ = value;
        memoizedSerializedSize = -1;
    }

    public bool HasNew_power_num {
        get { return hasNew_power_num; }
    }
    public int New_power_num {
        get { return new_power_num_; }
        set { SetNew_power_num(value); }
    }
    public void SetNew_power_num(int value) {
        hasNew_power_num = true;
        new_power_num_ = value;
        memoizedSerializedSize = -1;
    }
    #endregion

    #region 序列化
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        if (HasFriend_guid) {
            // Int64 varint plus tag. For example, a guid of 1 costs 1 + 1 = 2 bytes, and a
            // negative guid costs 1 + 10 = 11.
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, Friend_guid);
        }
        if (HasNew_power_num) {
            // Field 3 with wire type 0 gives tag 24, one byte.
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, New_power_num);
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        int size = SerializedSize();
        // Written in field-number order, 1 then 3, as SerializedSize counted.
        if (HasFriend_guid) {
            output.WriteInt64(1, Friend_guid);
        }
        if (HasNew_power_num) {
            output.WriteInt32(3, New_power_num);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        SCGetFriendPower _this_msg = (SCGetFriendPower) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        // Tag 8 reads a 64-bit varint into the guid.
                        _this_msg.Friend_guid = input.ReadInt64();
                        break;
                    }
                    if ((24) == tag) {
                        // Tag 24 is field 3. A field-2 tag has no branch here and is skipped.
                        _this_msg.New_power_num = input.ReadInt32();
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    public override bool IsInitialized() {
        // Both fields are required. A message missing either one fails.
        if (!hasFriend_guid) return false;
        if (!hasNew_power_num) return false;
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Reply holding only a repeated PBFriend list on field 1, length-delimited.
/// </summary>
[Serializable]
public class SCGetRandomAssistanceList : PacketDistributed {

    #region Protobuf 字段
    public const int assistanceListFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<PBFriend> assistanceList_ = new Google.ProtocolBuffers.Collections.PopsicleList<PBFriend>();
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCGetRandomAssistanceList() {}

    #region 访问器
    public IList<PBFriend> assistanceListList {
        get { return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<PBFriend>(assistanceList_); }
    }
    public int assistanceListCount {
        get { return assistanceList_.Count; }
    }
    public PBFriend GetAssistanceList(int index) {
        return assistanceList_[index];
    }
    /// <summary>
    /// Appends and drops the cached size. The added PBFriend's own later changes do not reset it.
    /// </summary>
    public void AddAssistanceList(PBFriend value) {
        assistanceList_.Add(value); 
        memoizedSerializedSize = -1;
    }
    #endregion

    #region 序列化
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        // Each entry costs tag 10 (1 byte) + length varint + body. An empty list gives size 0, and
        // WriteTo then emits nothing.
        foreach (PBFriend element in assistanceListList) {
            int msgSize = element.SerializedSize();
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        int size = SerializedSize();
        // Entries are written in list order, each with its own tag and length prefix.
        foreach (PBFriend element in assistanceListList) {
            output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint) element.SerializedSize());
            element.WriteTo(output);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        SCGetRandomAssistanceList _this_msg = (SCGetRandomAssistanceList) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((10) == tag) {
                        // Tag 10 is field 1, length-delimited. Each occurrence is parsed into a
                        // new PBFriend and appended.
                        PBFriend subBuilder = new PBFriend();
                        input.ReadMessage(subBuilder);
                        _this_msg.AddAssistanceList(subBuilder);
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    public override bool IsInitialized() {
        // Passes when the list is empty or when each entry passes its own check.
        foreach (PBFriend element in assistanceListList) {
            if (!element.IsInitialized()) return false;
        }
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Reply carrying a single required int64 Friend_guid on field 1.
/// </summary>
[Serializable]
public class SCGiveFriendPower : PacketDistributed {

    #region Protobuf 字段
    public const int friend_guidFieldNumber = 1;
    private bool hasFriend_guid;
    private long friend_guid_ = default(long);
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCGiveFriendPower() {}

    #region 访问器
    public bool HasFriend_guid {
        get { return hasFriend_guid; }
    }
    public long Friend_guid {
        get { return friend_guid_; }
        set { SetFriend_guid(value); }
    }
    public void SetFriend_guid(long value) {
        hasFriend_guid = true;
        friend_guid_ = value;
        memoizedSerializedSize = -1;
    }
    #endregion

    #region 序列化
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        // The only field, so an unset guid gives a size of 0.
        if (HasFriend_guid) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, Friend_guid);
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        int size = SerializedSize();
        // Nothing is written unless the guid has been set.
        if (HasFriend_guid) {
            output.WriteInt64(1, Friend_guid);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        SCGiveFriendPower _this_msg = (SCGiveFriendPower) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        // Tag 8 is field 1 as a varint. Any other tag is skipped.
                        _this_msg.Friend_guid = input.ReadInt64();
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    public override bool IsInitialized() {
        // Fails while the guid is unset, even though WriteTo would then emit no bytes.
        if (!hasFriend_guid) return false;
        return true;
    }
    #endregion
    #endregion
}
/// <summary>
/// Reply with two required ints: GfStoryId on field 1 and GfProcessStep on field 2.
/// </summary>
[Serializable]
public class SCGongfu : PacketDistributed {

    #region Protobuf 字段
    public const int gfStoryIdFieldNumber = 1;
    private bool hasGfStoryId;
    private int gfStoryId_ = default(int);

    public const int gfProcessStepFieldNumber = 2;
    private bool hasGfProcessStep;
    private int gfProcessStep_ = default(int);
    
    #endregion
    
    #region Protobuf 序列化
    private int memoizedSerializedSize = -1;
    public SCGongfu() {}

    #region 访问器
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
    /// <summary>
    /// Marks field 2 present and clears the cached size.
    /// </summary>
    public void SetGfProcessStep(int value) {
        hasGfProcessStep = true;
        gfProcessStep_ = value;
        memoizedSerializedSize = -1;
    }
    #endregion

    #region 序列化
    public override int SerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        size = 0;
        // Each set field costs one tag byte plus its varint. For example, GfStoryId 5 and
        // GfProcessStep 130 give 2 + 3 = 5 bytes.
        if (HasGfStoryId) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, GfStoryId);
        }
        if (HasGfProcessStep) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GfProcessStep);
        }
        memoizedSerializedSize = size;
        return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
        int size = SerializedSize();
        // Field 1 is written before field 2, matching the sizing order.
        if (HasGfStoryId) {
            output.WriteInt32(1, GfStoryId);
        }
        if (HasGfProcessStep) {
            output.WriteInt32(2, GfProcessStep);
        }
    }
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
        SCGongfu _this_msg = (SCGongfu) _base;
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                case 0: return _this_msg;
                default: {
                    // 读取字段
                    if ((8) == tag) {
                        _this_msg.GfStoryId = input.ReadInt32();
                        break;
                    }
                    // Tag 16 is field 2 as a varint.
                    if ((16) == tag) {
                        _this_msg.GfProcessStep = input.ReadInt32();
                        break;
                    }
                    input.SkipField();
                    break;
                }
            }
        }
        return _this_msg;
    }
    #endregion

    #region  完整性检查
    public override bool IsInitialized() {
        // Both fields are required, so IsInitialized fails unless both setters have run or both
        // tags were read.
        if (!hasGfStoryId) return false;
        if (!hasGfProcessStep) return false;
        return true;
    }
    #endregion
    #endregion
}
}
