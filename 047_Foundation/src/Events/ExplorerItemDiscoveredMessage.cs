using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Published when the explorer shows a newly discovered item.
    /// </summary>
    public class ExplorerItemDiscoveredMessage
    {
        public IVenueExplorerItem Item { get; set; }
    }
}
