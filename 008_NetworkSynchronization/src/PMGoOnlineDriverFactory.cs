namespace NetworkSynchronization
{
    using System.ComponentModel;
    using Foundation.Interfaces;

    /// <summary>
    /// Factory class
    /// </summary>
    public class PMGoOnlineDriverFactory : IPMGoOnlineDriverFactory
    {
        #region IGoOnlineDriverFactory Members

        /// <summary>
        /// A factory method to create an object that follows the IGoOnlineDriver interface.
        /// </summary>
        public IGoOnlineDriver CreateGoOnlineDriver(IPMGoOnlineDriverParms parms)
        {
            return new PMGoOnlineDriver(parms);
        }

        /// <summary>
        /// Create default params
        /// </summary>
        public IPMGoOnlineDriverParms CreatePMGoOnlineDriverParms(
            bool isUnitTesting,
            INodeAggregator ncm,
            IDiscoveryManager dm,
            ISynchronizeInvoke gui,
            ISubscribeParms subscribeParms,
            IPMNetworkSyncEvents pmNetworkSyncEvents)
        {
            // msg is not used; PMGoOnlineDriverParms.Messaging reads NetMessaging from the
            // discovery manager each time instead.
            var msg = dm.NetMessaging;

            // This is how to set up construction of a GoOnlineDriver
            return new PMGoOnlineDriverParms()
            {
                IsUnitTesting = isUnitTesting,
                DiscoveryManager = dm,
                NodeAggregator = ncm,
                SubscribeParms = subscribeParms,
                Synchronizer = gui,
                PMGoOnlineDriverFactory = this,
                NetworkSyncEvents = pmNetworkSyncEvents
            };

        }

        /// <summary>
        /// This method should be called before trying to bring a venue online to
        /// make sure any orphaned threads are terminated and new ones are ready to go.
        /// </summary>
        public void CancelAndDisposeOldGoOnlineMain()
        {
            // force the old "Go Online" threads (that haven't exited yet) to be shut down and disposed
            PMGoOnlineMain.Instance = null;
        }

        #endregion
    }
}
