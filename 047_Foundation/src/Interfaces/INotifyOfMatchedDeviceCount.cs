namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that tells subscribers the number of matched devices.
    /// </summary>
    public interface INotifyOfMatchedDeviceCount
    {
    }
}
