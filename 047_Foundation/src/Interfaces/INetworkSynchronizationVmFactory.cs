namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the view models that show a device's or collection's synchronization with the
    /// network.
    /// </summary>
    public interface INetworkSynchronizationVmFactory
    {
        object CreateNodeSynchronization(ushort nodeAddress, NetworkSynchronizationType type);

        object CreateNonNetworkSynchronization(IVenueElementKey key, NetworkSynchronizationType type);

        object CreateCollectionSynchronization(IVenueElementKey key, NetworkSynchronizationType type);
    }
}
