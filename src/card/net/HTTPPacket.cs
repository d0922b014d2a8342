using System.Collections.Generic;
using System.IO;
using System.Net;
using game.message;

namespace card.net
{
	/// <summary>
	/// A request body is one packet, a reply body one or more: opcode, length and message bytes,
	/// both numbers as 4-byte big-endian ints.
	/// </summary>
	public static class HTTPPacket
	{
		public static byte[] Write (MessageID opcode, byte[] data)
		{
			MemoryStream stream = new MemoryStream ();
			BinaryWriter writer = new BinaryWriter (stream);
			writer.Write (IPAddress.HostToNetworkOrder ((int)opcode));
			writer.Write (IPAddress.HostToNetworkOrder (data.Length));
			writer.Write (data);
			return stream.ToArray ();
		}

		public static List<KeyValuePair<MessageID, byte[]>> Read (byte[] body)
		{
			List<KeyValuePair<MessageID, byte[]>> packets = new List<KeyValuePair<MessageID, byte[]>> ();
			BinaryReader reader = new BinaryReader (new MemoryStream (body));
			while (reader.BaseStream.Position < body.Length) {
				MessageID opcode = (MessageID)IPAddress.NetworkToHostOrder (reader.ReadInt32 ());
				int length = IPAddress.NetworkToHostOrder (reader.ReadInt32 ());
				packets.Add (new KeyValuePair<MessageID, byte[]> (opcode, reader.ReadBytes (length)));
			}
			return packets;
		}
	}
}
