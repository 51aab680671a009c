namespace Foundation.Interfaces
{
    /// <summary>
    /// Who started a synchronization with the network.
    /// </summary>
    public enum NetworkSynchronizationType
    {
        User
    }
}
