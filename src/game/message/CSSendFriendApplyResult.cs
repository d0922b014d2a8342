/*
 * Carries an int64 MailId (field 1) and an int32 Answer (field 2) as a protocol buffer message,
 * each with its own presence flag. Either setter resets the shared cached size that SerializedSize
 * recomputes and WriteTo uses. MergeFrom reads tag 8 into MailId and tag 16 into Answer and skips
 * other tags. IsInitialized requires both fields to be present.
 */
namespace game.message {
  /// <summary>sendFriendApplyResult request: the friend request mail, 1 accept or 2 reject.</summary>
  [global::System.Serializable]
  public class CSSendFriendApplyResult : PacketDistributed {
    public const int mailIdFieldNumber = 1;
    private bool hasMailId;
    private long mailId_;
    public bool HasMailId {
      get {
        return hasMailId;
      }
    }
    public long MailId {
      get {
        return mailId_;
      }
      set {
        SetMailId(value);
      }
    }
    public void SetMailId(long value) {
      hasMailId = true;
      mailId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int answerFieldNumber = 2;
    private bool hasAnswer;
    private int answer_;
    public bool HasAnswer {
      get {
        return hasAnswer;
      }
    }
    public int Answer {
      get {
        return answer_;
      }
      set {
        SetAnswer(value);
      }
    }
    public void SetAnswer(int value) {
      hasAnswer = true;
      answer_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Shared by SetMailId and SetAnswer, so changing either field forces a recount.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      // Worked example: MailId = 5 (1 + 1 = 2) and Answer = 1 (1 + 1 = 2) give 4. A MailId of 2^35
      // needs a 6-byte varint, raising the total to 9.
      size = 0;
      if (HasMailId) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, MailId);
      }
      if (HasAnswer) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Answer);
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      if (HasMailId) {
        output.WriteInt64(1, MailId);
      }
      if (HasAnswer) {
        output.WriteInt32(2, Answer);
      }
    }

    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSSendFriendApplyResult _this = (CSSendFriendApplyResult) _base;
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
          // 8 is field 1 (the int64 MailId) and 16 is field 2 (the int32 Answer), both with wire
          // type 0.
          case 8: {
            _this.MailId = input.ReadInt64();
            break;
          }
          case 16: {
            _this.Answer = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Checks only presence: Answer is not tested against 1 or 2, so any value such as 3 passes
    /// once set.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasMailId) return false;
      if (!hasAnswer) return false;
      return true;
    }
  }
}
