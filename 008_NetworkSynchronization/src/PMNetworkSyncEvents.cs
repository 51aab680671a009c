/*
 * Two auto-reset events carry sync handshakes between threads: PMGoOnlineMain sets the
 * initialization and completion events, and waiters block with no timeout. Each Set releases one
 * waiter and the event then resets itself.
 */
using System.Threading;
using Foundation;
using Foundation.Interfaces;

namespace NetworkSynchronization
{
	public class PMNetworkSyncEvents : IPMNetworkSyncEvents
	{
		AutoResetEvent _networkSyncEvent = new AutoResetEvent(false);
		AutoResetEvent _devicesSyncEvent = new AutoResetEvent(false);
		public PMNetworkSyncEvents()
		{
			IsAutoMatchDone = false;
		}

		public bool IsAutoMatchDone { get; set; }

		public bool WaitForSyncInitialization()
		{
			// WaitOne without a timeout blocks until Set, so the result is true whenever it
			// returns.
			var result = _networkSyncEvent.WaitOne();
			TelnetLog.Assert(result);
			return result;
		}

		public bool SetSyncInitializationEvent()
		{
			return _networkSyncEvent.Set();
		}

		public bool ResetSyncInitializationEvent()
		{
			return _networkSyncEvent.Reset();
		}

		public bool WaitForDeviceSyncCompletion()
		{
			var result = _devicesSyncEvent.WaitOne();
			TelnetLog.Assert(result);
			return result;
		}

		public bool SetDeviceSyncCompletionEvent()
		{
			return _devicesSyncEvent.Set();
		}

		public bool ResetDeviceSyncCompletionEvent()
		{
			return _devicesSyncEvent.Reset();
		}

	}
}
