namespace Foundation.Interfaces
{
    /// <summary>
    /// Starts and stops the application's networking.
    /// </summary>
    public interface INetworkInitializer
    {
        void StartNetwork();

        void StopNetwork();
    }
}
