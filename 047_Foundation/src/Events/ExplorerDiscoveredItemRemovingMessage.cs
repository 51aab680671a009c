using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Published before a discovered item is removed from the explorer.
    /// </summary>
    public class ExplorerDiscoveredItemRemovingMessage
    {
        public IVenueElementKey Key { get; set; }
    }
}
