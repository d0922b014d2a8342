using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game.message;

namespace card.net
{
	/// <summary>
	/// Posts each request to uri as one packet and hands every packet of the reply to the packet
	/// handler. The session id the server gives is sent back with each request until cleanSessionId.
	/// </summary>
	public class HTTPClientAPI : MonoBehaviour
	{
		public const string SessionHeader = "Session";
		public const string VersionHeader = "Version";

		// Every later request goes to this URI.
		public static Uri uri;

		private static string sessionId;
		private static HTTPPacketHandler handler = new NetworkReceiver ();
		private static HTTPClientAPI instance;
		private static int sent;

		public static void cleanSessionId ()
		{
			sessionId = null;
		}

		public static void Post (MessageID opcode, PacketDistributed message)
		{
			if (instance == null) {
				GameObject go = new GameObject ("HTTPClientAPI");
				DontDestroyOnLoad (go);
				instance = go.AddComponent<HTTPClientAPI> ();
			}
			byte[] data = message == null ? new byte[0] : message.ToByteArray ();
			instance.StartCoroutine (instance.Send (++sent, HTTPPacket.Write (opcode, data)));
		}

		/// <summary>
		/// The reply of a request sent before this call is dropped when it comes.
		/// </summary>
		public static void Abandon ()
		{
			sent++;
		}

		private IEnumerator Send (int number, byte[] body)
		{
			Dictionary<string, string> headers = new Dictionary<string, string> ();
			headers [VersionHeader] = ClientConfigure.GetClientVersion ();
			if (sessionId != null)
				headers [SessionHeader] = sessionId;
			WWW www = new WWW (uri.ToString (), body, headers);
			yield return www;
			if (number != sent)
				yield break;
			if (!string.IsNullOrEmpty (www.error)) {
				HttpErrorID errorId;
				if (!Enum.TryParse (www.text, out errorId))
					errorId = HttpErrorID.NETWORK_ERROR;
				handler.handleError (errorId);
			} else {
				string session;
				if (www.responseHeaders.TryGetValue (SessionHeader.ToUpper (), out session))
					sessionId = session;
				foreach (KeyValuePair<MessageID, byte[]> packet in HTTPPacket.Read (www.bytes))
					handler.handle (packet.Key, packet.Value);
			}
			UIListener.Instance ().Release ();
		}
	}
}
