using UnityEngine;

namespace card.net
{
	public class NetManager
	{
		/// <summary>
		/// The Yes button of the timeout tip: sends the request that timed out again.
		/// </summary>
		public static void ReLink (GameObject go)
		{
			NetworkSender.Instance ().Resend ();
		}
	}
}
