/*
 * A view model for a processor device that adds almost nothing of its own: it hands every
 * dependency to the base device view model and marks the device as not reversible. It also exposes
 * the inherited display options through the IDeviceViewModel interface.
 */
using Foundation.Extensions;
using Caliburn.Micro;
using Venue.ViewModels.Mixers.Clusters.Channels.Messages;
using Venue.ViewModels.Mixers.Clusters.Panners.Messages;
using Foundation.Interfaces;
using Foundation.Interfaces.Application;
using Foundation.Controls.Messages;
using Foundation.Interfaces.Factories;
using PMComponents.Interfaces;

namespace Venue.ViewModels
{
    [UseView("DeviceView", false)]
    public class PMProcessorDeviceViewModel : PMDeviceBaseViewModel, IPMProcessorDeviceViewModel
    {
        /// <summary>
        /// Each argument goes to the base constructor unchanged and in the same order, so adding or
        /// removing a dependency means editing both parameter lists.
        /// </summary>
        public PMProcessorDeviceViewModel(IVenueDevice model, ISurface parent, IVenueViewModelFactory viewModelFactory, ISurfaceFactory surfaceFactory, IEventAggregator events, IControlPanelFactory controlPanelFactory, IRouteAudioDeviceHelper routeAudioDeviceHelper, ProductInfoCollection prodInfo, INodeAggregator nodeAggregator, IFormFactory formFactory, IStateMachine stateMachine, INodeEvents ncmEvents, 
            IFTPClientFactory ftpClientFactory, INetworkSynchronizationVmFactory synchronizationVmFactory, IDeviceStateMediator deviceStateMediator, IPMSupportOptions prefsContainer, IDeviceWindowHelper deviceWindowHelper, IPMGoOnlineVerification pmgonlineVerification, IEQTuningPanelViewModel eqTuningPanelViewModel)
            : base(model, parent, viewModelFactory, surfaceFactory, events, controlPanelFactory, routeAudioDeviceHelper, prodInfo, nodeAggregator, formFactory, stateMachine, ncmEvents, ftpClientFactory, synchronizationVmFactory, deviceStateMediator,prefsContainer, deviceWindowHelper, pmgonlineVerification, eqTuningPanelViewModel)
        {
            // This runs after the base constructor, so it overrides any value the base sets.
            CantReverseDevice = true;
        }

        #region IDeviceViewModel Members

        /// <summary>
        /// The explicit implementation lets callers holding an IDeviceViewModel read and replace
        /// the inherited DisplayOptionsProxy. Both accessors delegate to it, so no separate copy is
        /// kept.
        /// </summary>
        IVenueDisplayOptions IDeviceViewModel.DisplayOptionsProxy
        {
            get { return DisplayOptionsProxy; }
            set { DisplayOptionsProxy = value; }
        }
        #endregion
    }
}
