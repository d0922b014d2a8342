namespace card.net
{
	/// <summary>
	/// Holds the callback of the request in flight. The replies report to it through OnReceiveMsg;
	/// once the whole reply is handled the callback is called (with true) only if every part
	/// released it. An error reply, a transport error or an unknown opcode calls nothing.
	/// </summary>
	public class UIListener
	{
		public delegate void OnReceive (bool bSuccess);

		private static UIListener instance;
		private OnReceive pending;
		private bool received;
		private bool success;

		public static UIListener Instance ()
		{
			if (instance == null)
				instance = new UIListener ();
			return instance;
		}

		public void Listen (OnReceive callback)
		{
			pending = callback;
			received = false;
			success = true;
		}

		public void OnReceiveMsg (bool bRelease)
		{
			received = true;
			success = success && bRelease;
		}

		public void Release ()
		{
			OnReceive callback = pending;
			bool result = success;
			if (!received)
				return;
			Listen (null);
			if (callback != null && result)
				callback (result);
		}
	}
}
