namespace Foundation.Interfaces
{
    /// <summary>
    /// A container (rack, array) found on the network, with its explorer item.
    /// </summary>
    public interface IDiscoveredCollectionModel
    {
        ITreeViewItem Container { get; set; }

        IVenueElementKey Key { get; }

        string Name { get; }
    }
}
