using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>getFriendsList request: the account whose friends are listed.</summary>
  [Serializable]
  public class CSGetFriendsList : PacketDistributed {
    private bool hasAccountId;
    private string accountId_ = string.Empty;
    public bool HasAccountId { get { return hasAccountId; } }
    public string AccountId { get { return accountId_; } set { SetAccountId(value); } }
    public void SetAccountId(string value) { hasAccountId = true; accountId_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasAccountId) size += CodedOutputStream.ComputeStringSize(1, AccountId);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasAccountId) output.WriteString(1, AccountId);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSGetFriendsList _this = (CSGetFriendsList) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.AccountId = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasAccountId) return false;
      return true;
    }
  }
}
