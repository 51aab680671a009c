/*
 * Defines the venue tree item for a device outside Performance Manager, a ModifyableExplorerItem
 * whose model is the venue device.
 */
using Caliburn.Micro;
using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// Venue tree item of a device outside Performance Manager (PMDeviceExplorerItem serves it there).
    /// </summary>
    public class DeviceExplorerItem : ModifyableExplorerItem<IVenueDevice>
    {
        /// <summary>
        /// Of these arguments, only the model, the parent and the network synchronization view
        /// model are passed on to the base class.
        /// </summary>
        public DeviceExplorerItem(IVenueDevice model, IVenueExplorerItem parent, object networkSynchronizationViewModel,
            IEventAggregator eventAggregator, IExplorer explorer, IDeviceWindowHelper deviceWindowHelper,
            IStateMachine stateMachine, IWindowGovernor windowGovernor, IPreferences preferences,
            IWpfDeviceScreenManager wpfDeviceScreenManager, IActiveDocumentTracker activeDocumentTracker,
            IDiscoveryManager discoveryManager, INodeAggregator nodeAggregator)
            : base(model, parent, networkSynchronizationViewModel)
        {
        }
    }
}
