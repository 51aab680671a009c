namespace Explorer.ViewModels
{
    /// <summary>
    /// The helper a discovered device's tree item is given for locating devices found on the
    /// network.
    /// </summary>
    public interface ILocateDiscoveredDevices
    {
    }
}
