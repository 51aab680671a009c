/*
 * A venue tile view model that adds no behaviour beyond its base class: it hands every service it
 * receives to PMDeviceBaseViewModel unchanged, and its only state of its own is the
 * CantReverseDevice flag, which it sets once in its constructor. How the tile reacts to the flag
 * is left to the base class.
 */
using Caliburn.Micro;
using Foundation.Extensions;
using Foundation.Interfaces;
using Foundation.Interfaces.Factories;
using PMComponents.Interfaces;

namespace Venue.ViewModels
{
    /// <summary>
    /// The tile of a Crown DRADETIA amplifier on the venue; the shared DeviceView draws it.
    /// </summary>
    [UseView("DeviceView", false)]
    public class CrownDRADETIADeviceViewModel : PMDeviceBaseViewModel, ICrownDRADETIADeviceViewModel
    {
        /// <summary>
        /// The arguments go to the base constructor by position, in the order they arrive, so a
        /// change to the base signature means changing this list to match.
        /// </summary>
        public CrownDRADETIADeviceViewModel(IVenueDevice model, ISurface parent, IVenueViewModelFactory viewModelFactory, ISurfaceFactory surfaceFactory, IEventAggregator events, IControlPanelFactory controlPanelFactory, IRouteAudioDeviceHelper routeAudioDeviceHelper, ProductInfoCollection prodInfo, INodeAggregator nodeAggregator, IFormFactory formFactory, IStateMachine stateMachine, INodeEvents ncmEvents,
            IFTPClientFactory ftpClientFactory, INetworkSynchronizationVmFactory synchronizationVmFactory, IDeviceStateMediator deviceStateMediator, IPMSupportOptions prefsContainer, IDeviceWindowHelper deviceWindowHelper, IPMGoOnlineVerification pmgonlineVerification, IEQTuningPanelViewModel eqTuningPanelViewModel)
            : base(model, parent, viewModelFactory, surfaceFactory, events, controlPanelFactory, routeAudioDeviceHelper, prodInfo, nodeAggregator, formFactory, stateMachine, ncmEvents, ftpClientFactory, synchronizationVmFactory, deviceStateMediator, prefsContainer, deviceWindowHelper, pmgonlineVerification, eqTuningPanelViewModel)
        {
            // An amplifier never faces the other way; only speakers fire rearward (as PMProcessorDeviceViewModel).
            CantReverseDevice = true;
        }
    }
}
