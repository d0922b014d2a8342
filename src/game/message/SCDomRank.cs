/*
 * Holds a ranking as a repeated list of DomRankUserData entries under field 1 of a protocol buffer
 * message. Entries are added only through AddUserInfo, which also clears the cached size, and
 * callers read them through a read-only view, a count or an index. SerializedSize and WriteTo
 * treat each entry as a length-prefixed nested message, and MergeFrom appends one entry per
 * field-1 record until the stream ends.
 */
namespace game.message {
  /// <summary>Domination ranking.</summary>
  [global::System.Serializable]
  public class SCDomRank : PacketDistributed {
    public const int userInfoFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DomRankUserData> userInfo_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::game.message.DomRankUserData>();
    public global::System.Collections.Generic.IList<global::game.message.DomRankUserData> userInfoList {
      get {
        // The wrapper cannot be used to change the list; AddUserInfo is the way to add entries.
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<global::game.message.DomRankUserData>(userInfo_);
      }
    }
    public int userInfoCount {
      get { return userInfo_.Count; }
    }
    public global::game.message.DomRankUserData GetUserInfo(int index) {
      return userInfo_[index];
    }
    public void AddUserInfo(global::game.message.DomRankUserData value) {
      userInfo_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      foreach (global::game.message.DomRankUserData element in userInfoList) {
        // Each entry costs tag + length varint + body: a 20-byte entry adds 1 + 1 + 20 = 22, and a
        // 200-byte one adds 1 + 2 + 200 = 203; an empty list gives 0.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (global::game.message.DomRankUserData element in userInfoList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCDomRank _this = (SCDomRank) _base;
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
          // Tag 10 is field 1 as length-delimited (1 << 3 | 2); every occurrence appends a new
          // entry, so wire order is kept and repeats are never merged.
          case 10: {
            global::game.message.DomRankUserData subBuilder = new global::game.message.DomRankUserData();
            input.ReadMessage(subBuilder);
            _this.AddUserInfo(subBuilder);
            break;
          }
        }
      }
    }

    public override bool IsInitialized() {
      // Returns false at the first entry that is not initialized; an empty list passes.
      foreach (global::game.message.DomRankUserData element in userInfoList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
