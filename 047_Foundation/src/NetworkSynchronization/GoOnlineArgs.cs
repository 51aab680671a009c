using System;

namespace NetworkSynchronization
{
	public class GoOnlineArgs : EventArgs
	{
		public Boolean Cancel { get; set; }

		public Exception Error { get; set; }
	}
}
