using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>BindIxriniaAccount request: mode 2 sign-up or 1 bind, Base64 account name and password.</summary>
  [Serializable]
  public class CSBindIxriniaAccount : PacketDistributed {
    private bool hasMode;
    private int mode_;
    public bool HasMode { get { return hasMode; } }
    public int Mode { get { return mode_; } set { SetMode(value); } }
    public void SetMode(int value) { hasMode = true; mode_ = value; }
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
    private bool hasType;
    private int type_;
    public bool HasType { get { return hasType; } }
    public int Type { get { return type_; } set { SetType(value); } }
    public void SetType(int value) { hasType = true; type_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasMode) size += CodedOutputStream.ComputeInt32Size(1, Mode);
      if (HasAccountName) size += CodedOutputStream.ComputeStringSize(2, AccountName);
      if (HasPassword) size += CodedOutputStream.ComputeStringSize(3, Password);
      if (HasType) size += CodedOutputStream.ComputeInt32Size(4, Type);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasMode) output.WriteInt32(1, Mode);
      if (HasAccountName) output.WriteString(2, AccountName);
      if (HasPassword) output.WriteString(3, Password);
      if (HasType) output.WriteInt32(4, Type);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      CSBindIxriniaAccount _this = (CSBindIxriniaAccount) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: _this.Mode = input.ReadInt32(); break;
          case 18: _this.AccountName = input.ReadString(); break;
          case 26: _this.Password = input.ReadString(); break;
          case 32: _this.Type = input.ReadInt32(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      if (!hasMode) return false;
      if (!hasAccountName) return false;
      if (!hasPassword) return false;
      if (!hasType) return false;
      return true;
    }
  }
}
