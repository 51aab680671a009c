namespace Foundation.Interfaces
{
    /// <summary>
    /// Finds devices on the network and reports them coming online and going offline.
    /// </summary>
    public interface IDiscoveryManager
    {
        IIQMessaging NetMessaging { get; }
    }
}
