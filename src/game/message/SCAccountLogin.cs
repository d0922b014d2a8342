using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>Account login reply.</summary>
  [Serializable]
  public class SCAccountLogin : PacketDistributed {
    private bool hasUid;
    private string uid_ = string.Empty;
    public bool HasUid { get { return hasUid; } }
    public string Uid { get { return uid_; } set { SetUid(value); } }
    public void SetUid(string value) { hasUid = true; uid_ = value; }
    private bool hasAccountName;
    private string accountName_ = string.Empty;
    public bool HasAccountName { get { return hasAccountName; } }
    public string AccountName { get { return accountName_; } set { SetAccountName(value); } }
    public void SetAccountName(string value) { hasAccountName = true; accountName_ = value; }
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
      if (HasUid) size += CodedOutputStream.ComputeStringSize(1, Uid);
      if (HasAccountName) size += CodedOutputStream.ComputeStringSize(2, AccountName);
      if (HasAccountId) size += CodedOutputStream.ComputeStringSize(3, AccountId);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasUid) output.WriteString(1, Uid);
      if (HasAccountName) output.WriteString(2, AccountName);
      if (HasAccountId) output.WriteString(3, AccountId);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SCAccountLogin _this = (SCAccountLogin) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.Uid = input.ReadString(); break;
          case 18: _this.AccountName = input.ReadString(); break;
          case 26: _this.AccountId = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
