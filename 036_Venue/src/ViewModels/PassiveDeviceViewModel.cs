using Caliburn.Micro;
using Foundation.Extensions;
using Foundation.Interfaces;
using Foundation.Interfaces.Factories;
using PMComponents.Interfaces;

namespace Venue.ViewModels
{
    /// <summary>
    /// The tile of a passive device (a speaker with no network connection of its own) in an
    /// array or fill; the shared DeviceView draws it, rotated with its collection.
    /// </summary>
    [UseView("DeviceView", false)]
    public class PassiveDeviceViewModel : PMDeviceBaseViewModel, IPassiveDeviceViewModel
    {
        public PassiveDeviceViewModel(IVenueDevice model, ISurface parent, IVenueViewModelFactory viewModelFactory, ISurfaceFactory surfaceFactory, IEventAggregator events, IControlPanelFactory controlPanelFactory, IRouteAudioDeviceHelper routeAudioDeviceHelper, ProductInfoCollection prodInfo, INodeAggregator nodeAggregator, IFormFactory formFactory, IStateMachine stateMachine, INodeEvents ncmEvents,
            IFTPClientFactory ftpClientFactory, INetworkSynchronizationVmFactory synchronizationVmFactory, IDeviceStateMediator deviceStateMediator, IPMSupportOptions prefsContainer, IDeviceWindowHelper deviceWindowHelper, IPMGoOnlineVerification pmgonlineVerification, IEQTuningPanelViewModel eqTuningPanelViewModel)
            : base(model, parent, viewModelFactory, surfaceFactory, events, controlPanelFactory, routeAudioDeviceHelper, prodInfo, nodeAggregator, formFactory, stateMachine, ncmEvents, ftpClientFactory, synchronizationVmFactory, deviceStateMediator, prefsContainer, deviceWindowHelper, pmgonlineVerification, eqTuningPanelViewModel)
        {
        }
    }
}
