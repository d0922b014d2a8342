/*
 * Serializes a name string as field 1 and a card template id as int32 field 2, and both are
 * required. The setters flag presence and clear the cached size. SerializedSize and WriteTo
 * include only the set fields, in field order, and MergeFrom reads them back by tag until the
 * stream ends.
 */
namespace game.message {
  /// <summary>createNewUser request: the name and the first card template.</summary>
  [global::System.Serializable]
  public class CSCreateNewUser : PacketDistributed {
    public const int nameFieldNumber = 1;
    private bool hasName;
    private string name_ = string.Empty;
    public bool HasName {
      get {
        return hasName;
      }
    }
    public string Name {
      get {
        return name_;
      }
      set {
        SetName(value);
      }
    }
    public void SetName(string value) {
      hasName = true;
      name_ = value;
      memoizedSerializedSize = -1;
    }

    public const int cardTempletIdFieldNumber = 2;
    private bool hasCardTempletId;
    private int cardTempletId_;
    public bool HasCardTempletId {
      get {
        return hasCardTempletId;
      }
    }
    public int CardTempletId {
      get {
        return cardTempletId_;
      }
      set {
        SetCardTempletId(value);
      }
    }
    public void SetCardTempletId(int value) {
      hasCardTempletId = true;
      cardTempletId_ = value;
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasName) {
        // A name is counted in UTF-8 bytes, not characters: a 4-letter ASCII name costs 1 + 1 + 4
        // = 6 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Name);
      }
      if (HasCardTempletId) {
        // A template id of 1001 needs a two-byte varint, so this adds 3 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, CardTempletId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasName) {
        output.WriteString(1, Name);
      }
      if (HasCardTempletId) {
        output.WriteInt32(2, CardTempletId);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSCreateNewUser _this = (CSCreateNewUser) _base;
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
          // Tag 10 is field 1 length-delimited and tag 16 below is field 2 as a varint; a repeated
          // tag overwrites the earlier value.
          case 10: {
            _this.Name = input.ReadString();
            break;
          }
          case 16: {
            _this.CardTempletId = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// An empty name still counts once it is set; only a field that was never set makes the message
    /// incomplete.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasName) return false;
      if (!hasCardTempletId) return false;
      return true;
    }
  }
}
