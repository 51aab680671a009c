using Foundation.Interfaces;

namespace Explorer.Models
{
    /// <summary>
    /// Model of a container (rack, array) that discovered devices report they belong to.
    /// </summary>
    public class DiscoveredCollectionModel : IDiscoveredCollectionModel, INameable
    {
        public DiscoveredCollectionModel(IVenueElementKey key, string name)
        {
            Key = key;
            Name = name;
        }

        public ITreeViewItem Container { get; set; }

        public IVenueElementKey Key { get; private set; }

        public string Name { get; private set; }
    }
}
