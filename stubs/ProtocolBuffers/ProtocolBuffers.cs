// Stand-in for the Google.ProtocolBuffers API that the message files call; the wire work is done by
// the served package Google.Protobuf.
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using Protobuf = global::Google.Protobuf;

namespace Google.ProtocolBuffers {
  public static class WireFormat {
    public enum WireType : uint { Varint = 0, Fixed64 = 1, LengthDelimited = 2, StartGroup = 3, EndGroup = 4, Fixed32 = 5 }
  }

  public interface IMergeable {
    void MergeFrom(CodedInputStream input);
  }

  public sealed class CodedInputStream {
    private readonly Protobuf.CodedInputStream input;
    private CodedInputStream(byte[] data) { input = new Protobuf.CodedInputStream(data); }
    public static CodedInputStream CreateInstance(byte[] data) { return new CodedInputStream(data); }

    /// <summary>0 at the end of the input (or of the sub-message being read).</summary>
    public uint ReadTag() { return input.IsAtEnd ? 0 : input.ReadTag(); }
    public int ReadInt32() { return input.ReadInt32(); }
    public long ReadInt64() { return input.ReadInt64(); }
    public string ReadString() { return input.ReadString(); }

    /// <summary>Skips the value of the field whose tag was read last.</summary>
    public void SkipField() { input.SkipLastField(); }

    /// <summary>Reads the length prefix and fills the message from exactly that many bytes.</summary>
    public void ReadMessage(IMergeable message) {
      message.MergeFrom(CreateInstance(input.ReadBytes().ToByteArray()));
    }
  }

  public sealed class CodedOutputStream {
    private readonly Protobuf.CodedOutputStream output;
    private CodedOutputStream(Stream stream) { output = new Protobuf.CodedOutputStream(stream, true); }
    public static CodedOutputStream CreateInstance(Stream stream) { return new CodedOutputStream(stream); }
    public void Flush() { output.Flush(); }

    public void WriteTag(int fieldNumber, WireFormat.WireType type) { output.WriteTag(fieldNumber, (Protobuf.WireFormat.WireType) type); }
    public void WriteRawVarint32(uint value) { output.WriteUInt32(value); }
    public void WriteInt32(int fieldNumber, int value) { WriteTag(fieldNumber, WireFormat.WireType.Varint); output.WriteInt32(value); }
    public void WriteInt64(int fieldNumber, long value) { WriteTag(fieldNumber, WireFormat.WireType.Varint); output.WriteInt64(value); }
    public void WriteString(int fieldNumber, string value) { WriteTag(fieldNumber, WireFormat.WireType.LengthDelimited); output.WriteString(value); }

    public static int ComputeTagSize(int fieldNumber) { return Protobuf.CodedOutputStream.ComputeTagSize(fieldNumber); }
    public static int ComputeRawVarint32Size(uint value) { return Protobuf.CodedOutputStream.ComputeUInt32Size(value); }
    public static int ComputeInt32SizeNoTag(int value) { return Protobuf.CodedOutputStream.ComputeInt32Size(value); }
    public static int ComputeInt32Size(int fieldNumber, int value) { return ComputeTagSize(fieldNumber) + ComputeInt32SizeNoTag(value); }
    public static int ComputeInt64Size(int fieldNumber, long value) { return ComputeTagSize(fieldNumber) + Protobuf.CodedOutputStream.ComputeInt64Size(value); }
    public static int ComputeStringSize(string value) { return Protobuf.CodedOutputStream.ComputeStringSize(value); }
    public static int ComputeStringSize(int fieldNumber, string value) { return ComputeTagSize(fieldNumber) + ComputeStringSize(value); }
  }
}

namespace Google.ProtocolBuffers.Collections {
  /// <summary>
  /// Unlike the library's PopsicleList, this is a plain List&lt;T&gt; with no MakeReadOnly, so it
  /// never becomes read-only and modifying it never throws.
  /// </summary>
  public sealed class PopsicleList<T> : List<T> {
  }

  public static class Lists {
    public static IList<T> AsReadOnly<T>(IList<T> list) { return new ReadOnlyCollection<T>(list); }
  }
}

// The message files import these two namespaces and use nothing from them.
namespace Google.ProtocolBuffers.Descriptors {
  internal static class Namespace { }
}

namespace Google.ProtocolBuffers.DescriptorProtos {
  internal static class Namespace { }
}
