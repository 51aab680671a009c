using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace NetworkSynchronization
{
	/// <summary>
	/// Owns the go-online session of the venue: the synchronizer shared by the sync dialog and the
	/// session, the go-online driver, and the per-device state machines the venue asks for while a
	/// session runs. Subclasses start the session in their mode.
	/// </summary>
	public abstract class NetworkSynchronizationMediator : INetworkSynchronizationMediator
	{
		protected readonly IWindowGovernor _windowGovernor;
		protected readonly INodeAggregator _nodeAggregator;
		protected readonly INodeEvents _nodeEvents;
		protected readonly IStateMachine _stateMachine;
		protected readonly IGrimReaper _grimReaper;
		protected readonly IGoOnlineDriverFactory _goOnlineDriverFactory;
		protected readonly IThreadsafeSynchronizerFactory _synchronizerFactory;
		protected readonly IDiscoveryManager _discoveryManager;
		protected readonly ISynchronizeInvoke _sync;
		protected readonly IStateRestrictionKeeper _keeper;
		protected readonly IEventAggregator _events;

		protected IThreadsafeSynchronizer _synchronizer;
		protected IGoOnlineDriver _goOnlineDriver;

		private readonly Dictionary<ushort, DeviceSynchronizationStateMachine> _deviceStateMachines = new Dictionary<ushort, DeviceSynchronizationStateMachine>();

		protected NetworkSynchronizationMediator(IWindowGovernor windowGovernor, INodeAggregator nodeAggregator,
			INodeEvents nodeEvents, IStateMachine stateMachine, IGrimReaper grimReaper, IGoOnlineDriverFactory goOnlineDriverFactory,
			IThreadsafeSynchronizerFactory synchronizerFactory, IDiscoveryManager discoveryManager, ISynchronizeInvoke sync, IStateRestrictionKeeper keeper,
			IEventAggregator events)
		{
			_windowGovernor = windowGovernor;
			_nodeAggregator = nodeAggregator;
			_nodeEvents = nodeEvents;
			_stateMachine = stateMachine;
			_grimReaper = grimReaper;
			_goOnlineDriverFactory = goOnlineDriverFactory;
			_synchronizerFactory = synchronizerFactory;
			_discoveryManager = discoveryManager;
			_sync = sync;
			_keeper = keeper;
			_events = events;
		}

		/// <summary>
		/// The mode in which a synchronization session runs.
		/// </summary>
		protected Enum NETWORK_SYNCHRONIZATION_MODE { get; set; }

		/// <summary>
		/// Makes the synchronizer and the driver and starts the session.
		/// </summary>
		protected abstract void BeginSyncSession();

		/// <summary>
		/// Ends the running session: cancelled, its requests are dropped; otherwise the session
		/// applies the requests queued so far and finishes on its own.
		/// </summary>
		protected void EndSyncSession(bool cancel)
		{
			lock (_deviceStateMachines)
			{
				_deviceStateMachines.Clear();
			}
			// The driver hears of a cancel before the dialog side wakes the session.
			if (_goOnlineDriver != null)
			{
				_goOnlineDriver.EndSynchronizationSession(cancel);
				_goOnlineDriver = null;
			}
			if (_synchronizer != null)
			{
				_synchronizer.EndThreading(!cancel);
				_synchronizer = null;
			}
		}

		/// <summary>
		/// While a session runs, the state machine of the venue device at this address, which
		/// sends or receives through the session's synchronizer; otherwise null.
		/// </summary>
		public object FindDeviceStateMachine(ushort nodeAddress)
		{
			lock (_deviceStateMachines)
			{
				var synchronizer = _synchronizer;
				if (synchronizer == null || _nodeAggregator.GetByHiQnetAddress(nodeAddress) == null)
				{
					return null;
				}
				DeviceSynchronizationStateMachine machine;
				if (!_deviceStateMachines.TryGetValue(nodeAddress, out machine))
				{
					machine = new DeviceSynchronizationStateMachine(nodeAddress);
					machine.SetRequestSender(synchronizer, new SynchronizationState());
					_deviceStateMachines[nodeAddress] = machine;
				}
				return machine;
			}
		}
	}
}
