using game.message;

namespace card.net
{
	/// <summary>
	/// Takes the packets of a reply one by one, and the transport errors.
	/// </summary>
	interface HTTPPacketHandler
	{
		bool handle (MessageID opcode, byte[] data);
		bool handleError (HttpErrorID errorId);
	}
}
