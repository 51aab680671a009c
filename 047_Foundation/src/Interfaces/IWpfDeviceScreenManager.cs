namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the service that manages WPF device screens.
    /// </summary>
    public interface IWpfDeviceScreenManager
    {
    }
}
