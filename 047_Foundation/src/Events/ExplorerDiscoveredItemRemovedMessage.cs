using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Published after a discovered item was removed from the explorer.
    /// </summary>
    public class ExplorerDiscoveredItemRemovedMessage
    {
        public IVenueElementKey Key { get; set; }
    }
}
