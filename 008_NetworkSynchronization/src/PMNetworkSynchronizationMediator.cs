/*
 * Starts a Performance Manager sync session when the network synchronization mode is entered and
 * ends the session when a mode is left. Sessions use the PM driver factory and a shared
 * IPMNetworkSyncEvents object, so the driver it builds can signal the same events other threads
 * wait on.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Utilities;

namespace NetworkSynchronization
{
	public class PMNetworkSynchronizationMediator : NetworkSynchronizationMediator, IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeLeftMessage>
	{
		#region Private Members

		private IPMGoOnlineDriverFactory _pmGoOnlineDriverFactory;
		private IPMNetworkSyncEvents _pmNetworkSyncEvents;
		#endregion
		public PMNetworkSynchronizationMediator(IWindowGovernor windowGovernor, INodeAggregator nodeAggregator,
			INodeEvents nodeEvents, IStateMachine stateMachine, IGrimReaper grimReaper, IGoOnlineDriverFactory goOnlineDriverFactory,
			IThreadsafeSynchronizerFactory synchronizerFactory, IDiscoveryManager discoveryManager, ISynchronizeInvoke sync, IStateRestrictionKeeper keeper,
			IEventAggregator events, IPMGoOnlineDriverFactory pmGoOnlineDriverFactory, IPMNetworkSyncEvents pmNetworkSyncEvents) :
			base(windowGovernor, nodeAggregator, nodeEvents, stateMachine, grimReaper, goOnlineDriverFactory, synchronizerFactory, discoveryManager, sync, keeper, events)
		{
			NETWORK_SYNCHRONIZATION_MODE = PMOnlineControl.NetworkSynchronization;

			// A null factory leaves the field null; BeginSyncSession calls it without a check.
			if (pmGoOnlineDriverFactory != null)
			{
				_pmGoOnlineDriverFactory = pmGoOnlineDriverFactory;
			}
			_events.Subscribe(this);
			_pmNetworkSyncEvents = pmNetworkSyncEvents;
			_stateMachine.Subscribe(this, PMOnlineControl.NetworkSynchronization);
		}
		public void Handle(IModeEnteredMessage message)
		{
			// A session starts only in Performance Manager, while network synchronization is the
			// current mode and at least one venue device exists.
			if (ApplicationState.IsPerformanceManager && _stateMachine.IsInMode(PMOnlineControl.NetworkSynchronization) && _nodeAggregator.VenueDeviceCount > 0)
			{
				BeginSyncSession();
			}
		}

		public void Handle(IModeLeftMessage message)
		{
			// Passes true only when the mode being left is network synchronization.
			EndSyncSession(message.CallingMode.Equals(PMOnlineControl.NetworkSynchronization));
		}

		protected override void BeginSyncSession()
		{
			_synchronizer = _synchronizerFactory.Create(this);
			// The shared sync events object goes into the driver parameters, so the events the
			// driver signals are the ones held here.
			_goOnlineDriver =
				_pmGoOnlineDriverFactory.CreateGoOnlineDriver(_pmGoOnlineDriverFactory.CreatePMGoOnlineDriverParms(false, _nodeAggregator, _discoveryManager, _sync, new NetworkSynchronizeSubscribeParms(), _pmNetworkSyncEvents));
			_goOnlineDriver.BeginSynchronizationSession(_synchronizer, _synchronizer);
		}

	}
}
