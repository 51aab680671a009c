namespace Explorer.Tools
{
    /// <summary>
    /// Marks the store that tells of the number of devices discovered on the network.
    /// </summary>
    public interface INotifyOfDiscoveredDeviceCount
    {
    }
}
