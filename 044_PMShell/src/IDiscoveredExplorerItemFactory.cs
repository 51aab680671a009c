using Explorer.ViewModels;
using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Makes the explorer items of discovered devices and of the containers they report.
    /// </summary>
    public interface IDiscoveredExplorerItemFactory
    {
        IVenueExplorerItem CreateDiscoveredDeviceExplorerItem(IDetectedNode node, ILocateDiscoveredDevices locateHelper);

        IVenueExplorerItem CreateDiscoveredContainerExplorerItem(IVenueData venueData);
    }
}
