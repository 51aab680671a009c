namespace Foundation.Interfaces
{
    /// <summary>
    /// An explorer entry that stands for one venue device.
    /// </summary>
    public interface IDeviceExplorerItem : IVenueExplorerItem
    {
    }
}
