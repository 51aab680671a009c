using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// A tree item that stands for one device found on the network; its model is the discovered
    /// device.
    /// </summary>
    public interface IDiscoveredDeviceExplorerItem : IVenueExplorerItem
    {
    }
}
