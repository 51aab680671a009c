/*
 * View model for a device, shown with the view named "DeviceView" and built on
 * PMDeviceBaseViewModel, which receives every injected service. When the model is a storage Node,
 * it listens for the node's busy-status changes and realigns the limiter enable once the node is
 * no longer busy. Dispose removes that handler. It also marks the device as not reversible and
 * exposes the inherited display options through IDeviceViewModel.
 */
using System.Xml.Serialization;

using Caliburn.Micro;
using Foundation;

using TELTANEX.VALRIBEX.Storage;

using Controls;
using Foundation.Extensions;
using Utilities.ErrorHandling;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using Foundation.Interfaces.Factories;

namespace Venue
{
    #region Forms

    [UseView( "DeviceView" )]
    public class ActiveDeviceViewModel : PMDeviceBaseViewModel, IActiveDeviceViewModel
    {
        #region ctor

        public bool IsModeOKToReaddressNodeID { get; set; }

        public ActiveDeviceViewModel( IVenueDevice model, ISurface parent,
                                      IVenueViewModelFactory viewModelFactory,
                                      ISurfaceFactory surfaceFactory, 
                                      IEventAggregator events, 
                                      IControlPanelFactory controlPanelFactory, 
                                      IRouteAudioDeviceHelper routeAudioDeviceHelper, 
                                      ProductInfoCollection prodInfo, 
                                      INodeAggregator nodeAggregator, 
                                      IFormFactory formFactory,
                                      IStateMachine stateMachine, 
                                      INodeEvents ncmEvents,
                                      IFTPClientFactory ftpClientFactory,
                                      INetworkSynchronizationVmFactory synchronizationVmFactory, 
                                      IDeviceStateMediator deviceStateMediator, 
                                      IPMSupportOptions prefsContainer,
                                      IDeviceWindowHelper deviceWindowHelper,
                                      IPMGoOnlineVerification pmGoOnline,
                                      IEQTuningPanelViewModel eqTuningPanelViewModel)
            : base( model, parent, viewModelFactory, surfaceFactory, events, controlPanelFactory,
                    routeAudioDeviceHelper, prodInfo, nodeAggregator, formFactory, stateMachine, ncmEvents,
                    ftpClientFactory, synchronizationVmFactory, deviceStateMediator, prefsContainer,
                    deviceWindowHelper, pmGoOnline, eqTuningPanelViewModel )
        {
            // Only a storage Node raises NodeBusyStatusChanged, so other models get no handler and
            // the limiter is never realigned for them.
            var node = model as TELTANEX.VALRIBEX.Storage.Node;
            if (node != null)
                node.NodeBusyStatusChanged += NodeBusyStatusChanged;

            // Set after the base constructor has run, so this value is the one left in place.
            CantReverseDevice = true;
        }

        public override void Dispose()
        {
            // Detaching matters because the node's event holds a delegate to this instance and
            // would otherwise keep it alive and keep calling the handler.
            var node = Node as TELTANEX.VALRIBEX.Storage.Node;
            if (node != null)
                node.NodeBusyStatusChanged -= NodeBusyStatusChanged;
        }

        /// <summary>
        /// Runs on every busy-status change, so while Busy is true it does nothing and the fix-up
        /// waits for a later change with Busy false.
        /// </summary>
        private void NodeBusyStatusChanged(TELTANEX.VALRIBEX.Storage.Node node)
        {
            // Once the Node is no longer busy, the limiter Enable is aligned with the
            // compressor Enable again.
            if (!node.Busy)
            {
                node.FixLimiterEnable();
            }
        }

        /// <summary>
        /// Explicit implementation, so reads and writes through IDeviceViewModel forward to the
        /// inherited DisplayOptionsProxy and share its value.
        /// </summary>
        IVenueDisplayOptions IDeviceViewModel.DisplayOptionsProxy
        {
            get
            {
                return DisplayOptionsProxy;
            }
            set
            {
                DisplayOptionsProxy = value;
            }
        }

        #endregion // ctor
    }

    #endregion
}
