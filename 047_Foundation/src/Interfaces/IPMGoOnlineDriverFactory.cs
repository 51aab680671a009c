/*
 * Factory contract for go-online drivers: callers first bundle the node aggregator, discovery
 * manager, UI synchronizer, subscribe parameters and sync events into a parms object, then pass
 * that object to CreateGoOnlineDriver.
 */
using System.ComponentModel;

namespace Foundation.Interfaces
{
    public interface IPMGoOnlineDriverFactory
    {
        IGoOnlineDriver CreateGoOnlineDriver(IPMGoOnlineDriverParms parms);
        IPMGoOnlineDriverParms CreatePMGoOnlineDriverParms(bool isUnitTesting, INodeAggregator ncm, IDiscoveryManager dm,  
            ISynchronizeInvoke gui, ISubscribeParms subscribeParms, IPMNetworkSyncEvents pmNetworkSyncEvents);
        /// <summary>
        /// Cancels and disposes an earlier go-online instance held by the factory.
        /// </summary>
        void CancelAndDisposeOldGoOnlineMain();
    }

    /// <summary>
    /// Read-only bundle handed to the driver; its Messaging and PMGoOnlineDriverFactory members
    /// have no matching argument in CreatePMGoOnlineDriverParms.
    /// </summary>
    public interface IPMGoOnlineDriverParms
    {
        ISubscribeParms SubscribeParms { get; }
        INodeAggregator NodeAggregator { get; }
        IDiscoveryManager DiscoveryManager { get; }
        IIQMessaging Messaging { get; }
        ISynchronizeInvoke Synchronizer { get; }
        IPMGoOnlineDriverFactory PMGoOnlineDriverFactory { get; }
        IPMNetworkSyncEvents NetworkSyncEvents { get; }
    }
}
