using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>AccountLogin and accountBinding request: Base64 account name and password.</summary>
  [Serializable]
  public class CSAccountLogin : PacketDistributed {
    private bool hasAccountName;
    private string accountName_ = string.Empty;
    public bool HasAccountName { get { return hasAccountName; } }
    public string AccountName { get { return accountName_; } set { SetAccountName(value); } }
    public void SetAccountName(string value) { hasAccountName = true; accountName_ = value; }
    private bool hasPassword;
    private string password_ = string.Empty;
    public bool HasPassword { get { return hasPassword; } }
    public string Password { get { return password_; } set { SetPassword(value); } }
    public void SetPassword(string value) { hasPassword = true; password_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasAccountName) size += CodedOutputStream.ComputeStringSize(1, AccountName);
      if (HasPassword) size += CodedOutputStream.ComputeStringSize(2, Password);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasAccountName) output.WriteString(1, AccountName);
      if (HasPassword) output.WriteString(2, Password);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSAccountLogin _this = (CSAccountLogin) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.AccountName = input.ReadString(); break;
          case 18: _this.Password = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasAccountName) return false;
      if (!hasPassword) return false;
      return true;
    }
  }
}
