/*
 * Lets one side queue device addresses and the other side block until work is queued or the
 * session ends. Send and receive requests are enqueued under each queue's own lock, then one
 * AutoResetEvent wakes the waiter in WaitOnSyncDialog. EndThreading stores an ending under that
 * event's lock, so the next wake-up reports the ending instead of queued requests. Submitted
 * results are filed by device address only when GetRequestResultsForDevice is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Foundation.Interfaces;

namespace NetworkSynchronization
{
	/// <summary>
	/// Shared between the sync dialog (which loads devices and asks to send or receive) and the
	/// go-online session (which categorises devices, starts the requests and reports results).
	/// Every queue is locked on itself.
	/// </summary>
	public class ThreadsafeSynchronizer : IThreadsafeSynchronizer
	{
		private readonly INetworkSynchronizationMediator _mediator;
		/// <summary>
		/// One Set releases one waiter and resets, so several Sets before a wait give one wake-up
		/// for several queued requests; the object also guards _ending.
		/// </summary>
		private readonly AutoResetEvent _dialogSignal = new AutoResetEvent(false);
		private readonly List<ushort> _loadedDevices = new List<ushort>();
		private readonly Dictionary<ushort, List<IRequestResult>> _results = new Dictionary<ushort, List<IRequestResult>>();
		/// <summary>
		/// Null while the dialog runs; EndThreading sets it to Apply or Cancel.
		/// </summary>
		private WaitOnSyncDialogResult? _ending;

		public ThreadsafeSynchronizer(INetworkSynchronizationMediator mediator)
		{
			_mediator = mediator;
			Ok = new List<ushort>();
			NeedsSyncing = new List<ushort>();
			NeedsConfig = new List<ushort>();
			Missing = new List<ushort>();
			SendRequest = new Queue<ushort>();
			ReceiveRequest = new Queue<ushort>();
			ReceiveConfigRequest = new Queue<ushort>();
			RequestSubmitted = new Queue<IRequestResult>();
		}

		public List<ushort> Ok { get; private set; }
		public List<ushort> NeedsSyncing { get; private set; }
		public List<ushort> NeedsConfig { get; private set; }
		public List<ushort> Missing { get; private set; }

		public Queue<ushort> SendRequest { get; private set; }
		public Queue<ushort> ReceiveRequest { get; private set; }
		public Queue<ushort> ReceiveConfigRequest { get; private set; }
		public Queue<IRequestResult> RequestSubmitted { get; private set; }

		/// <summary>
		/// True once any category holds at least one address; with all four lists empty the sum is
		/// 0 and the result is false.
		/// </summary>
		public Boolean DeviceCategoriesArePopulated()
		{
			return Ok.Count + NeedsSyncing.Count + NeedsConfig.Count + Missing.Count > 0;
		}

		public bool ThreadingIsEnded
		{
			get { lock (_dialogSignal) { return _ending.HasValue; } }
		}

		public IList<ushort> LoadedDevices
		{
			// Returns a copy, so callers can enumerate it while ThreadSafeLoad keeps adding.
			get { lock (_loadedDevices) { return _loadedDevices.ToArray(); } }
		}

		public void ThreadSafeLoad(ushort deviceAddress)
		{
			lock (_loadedDevices)
			{
				// A repeated address is ignored: loading 5 twice keeps one entry.
				if (!_loadedDevices.Contains(deviceAddress))
				{
					_loadedDevices.Add(deviceAddress);
				}
			}
		}

		public void ThreadSafeSend(ushort deviceAddress)
		{
			Enqueue(SendRequest, deviceAddress);
		}

		public void ThreadSafeRecieve(ushort deviceAddress)
		{
			Enqueue(ReceiveRequest, deviceAddress);
		}

		private void Enqueue(Queue<ushort> queue, ushort deviceAddress)
		{
			lock (queue)
			{
				queue.Enqueue(deviceAddress);
			}
			// Signals after leaving the lock, so the woken waiter finds the address already
			// queued.
			_dialogSignal.Set();
		}

		/// <summary>
		/// Moves the results the session has submitted so far into the per-device lists.
		/// </summary>
		public List<IRequestResult> GetRequestResultsForDevice(ushort deviceAddress)
		{
			// Locks _results before RequestSubmitted; code taking both must keep this order to
			// avoid deadlock.
			lock (_results)
			{
				lock (RequestSubmitted)
				{
					// Drains every submitted result, not only this device's: results for 3, 7, 3
					// file two under 3 and one under 7.
					while (RequestSubmitted.Count > 0)
					{
						var result = RequestSubmitted.Dequeue();
						if (!_results.ContainsKey(result.Address))
						{
							_results[result.Address] = new List<IRequestResult>();
						}
						_results[result.Address].Add(result);
					}
				}
				List<IRequestResult> list;
				// Returns a copy; an address with no results gives a new empty list, not null.
				return _results.TryGetValue(deviceAddress, out list) ? list.ToList() : new List<IRequestResult>();
			}
		}

		public WaitOnSyncDialogResult WaitOnSyncDialog()
		{
			// Waits with no timeout until Enqueue or EndThreading sets the signal.
			_dialogSignal.WaitOne();
			lock (_dialogSignal)
			{
				// An ending wins over queued requests when both have signalled.
				return _ending ?? WaitOnSyncDialogResult.RequestsQueued;
			}
		}

		/// <summary>
		/// Ends the dialog side: a success applies, otherwise the session is cancelled.
		/// </summary>
		public void EndThreading(bool success)
		{
			lock (_dialogSignal)
			{
				_ending = success ? WaitOnSyncDialogResult.Apply : WaitOnSyncDialogResult.Cancel;
			}
			// Set after storing _ending, so the woken waiter reads the ending.
			_dialogSignal.Set();
		}

		public void Dispose()
		{
			// Ends as Cancel, replacing any earlier Apply.
			EndThreading(false);
		}
	}
}
