using System;
using Google.ProtocolBuffers;
namespace game.message {
  /// <summary>360 access token reply.</summary>
  [Serializable]
  public class SC360Token : PacketDistributed {
    private bool hasToken;
    private string token_ = string.Empty;
    public bool HasToken { get { return hasToken; } }
    public string Token { get { return token_; } set { SetToken(value); } }
    public void SetToken(string value) { hasToken = true; token_ = value; }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      if (HasToken) size += CodedOutputStream.ComputeStringSize(1, Token);
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasToken) output.WriteString(1, Token);
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SC360Token _this = (SC360Token) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: _this.Token = input.ReadString(); break;
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      return true;
    }
  }
}
