/*
 * Groups the collaborators of a go-online session into one object; each property is a plain
 * settable reference with no checks, so any left unset stays null.
 */
using Foundation.Interfaces;

namespace NetworkSynchronization
{
	public class PMGoOnlineMainParms
	{
		public INodeAggregator nodeAggregator { get; set; }

		public IDiscoveryManager discoveryManager { get; set; }

		public IControlSynchronizationSession synchronizationRequestReporter { get; set; }

		public ICategorizeDevicesBySynchronizationNeeds deviceCategorizer { get; set; }

		public IIQMessaging messaging { get; set; }

		public ISubscribeParms subscribeParms { get; set; }

		public IPMNetworkSyncEvents NetworkSyncEvents { get; set; }
	}
}
