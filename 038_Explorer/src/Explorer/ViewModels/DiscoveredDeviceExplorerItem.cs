using System.Drawing;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// Tree item for one device found on the network; it sits under its discovered container, or
    /// at the top level when it has none.
    /// </summary>
    public class DiscoveredDeviceExplorerItem : DiscoveredExplorerItem<IDiscoveredDeviceModel, Image>, IDiscoveredDeviceExplorerItem
    {
        protected readonly ILocateDiscoveredDevices _locateHelper;

        public DiscoveredDeviceExplorerItem(IDiscoveredDeviceModel model, IVenueExplorerItem parent,
            IEventAggregator eventAggregator, ILocateDiscoveredDevices locateHelper)
            : base(model, parent, eventAggregator)
        {
            _locateHelper = locateHelper;
        }
    }
}
