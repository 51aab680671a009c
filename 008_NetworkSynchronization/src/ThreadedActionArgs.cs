using System;

namespace NetworkSynchronization
{
	public class ThreadedActionArgs : EventArgs
	{
		/// <summary>
		/// True when the action ended because it was cancelled.
		/// </summary>
		public Boolean Cancel { get; set; }
	}
}
