namespace Explorer.Tools
{
    /// <summary>
    /// Marks the store that tells of the number of planned venue devices in the explorer.
    /// </summary>
    public interface INotifyOfVenueDeviceCount
    {
    }
}
