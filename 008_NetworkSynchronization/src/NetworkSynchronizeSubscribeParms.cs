using Foundation.Interfaces;

namespace NetworkSynchronization
{
	/// <summary>
	/// The subscription settings of a network synchronization session (none beyond the defaults).
	/// </summary>
	public class NetworkSynchronizeSubscribeParms : ISubscribeParms
	{
	}
}
