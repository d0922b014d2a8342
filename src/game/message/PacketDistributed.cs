using System.IO;
using Google.ProtocolBuffers;

namespace game.message {
  /// <summary>
  /// Base of every message: the subclasses write and read their own fields; ParseFrom fills this
  /// instance from one message's bytes and ToByteArray gives them back.
  /// </summary>
  [System.Serializable]
  public abstract class PacketDistributed : IMergeable {
    public abstract int SerializedSize();
    public abstract void WriteTo(CodedOutputStream output);
    public abstract PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base);
    public abstract bool IsInitialized();

    void IMergeable.MergeFrom(CodedInputStream input) {
      MergeFrom(input, this);
    }

    public PacketDistributed ParseFrom(byte[] data) {
      return MergeFrom(CodedInputStream.CreateInstance(data), this);
    }

    public byte[] ToByteArray() {
      MemoryStream stream = new MemoryStream(SerializedSize());
      CodedOutputStream output = CodedOutputStream.CreateInstance(stream);
      WriteTo(output);
      output.Flush();
      return stream.ToArray();
    }
  }
}
