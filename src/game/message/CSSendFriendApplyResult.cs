using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>sendFriendApplyResult request: the friend request mail, 1 accept or 2 reject.</summary>
  [Serializable]
  public class CSSendFriendApplyResult : PacketDistributed {
    private bool hasMailId;
    private long mailId_;
    public bool HasMailId { get { return hasMailId; } }
    public long MailId { get { return mailId_; } set { SetMailId(value); } }
    public void SetMailId(long value) { hasMailId = true; mailId_ = value; }
    private bool hasAnswer;
    private int answer_;
    public bool HasAnswer { get { return hasAnswer; } }
    public int Answer { get { return answer_; } set { SetAnswer(value); } }
    public void SetAnswer(int value) { hasAnswer = true; answer_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasMailId) size += CodedOutputStream.ComputeInt64Size(1, MailId);
      if (HasAnswer) size += CodedOutputStream.ComputeInt32Size(2, Answer);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasMailId) output.WriteInt64(1, MailId);
      if (HasAnswer) output.WriteInt32(2, Answer);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSSendFriendApplyResult _this = (CSSendFriendApplyResult) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.MailId = input.ReadInt64(); break;
          case 16: _this.Answer = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasMailId) return false;
      if (!hasAnswer) return false;
      return true;
    }
  }
}
