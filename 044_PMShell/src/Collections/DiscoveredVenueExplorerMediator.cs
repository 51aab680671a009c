using Foundation.Interfaces;

namespace Utilities.Collections
{
    /// <summary>
    /// Keeps the explorer's discovered devices in step with discovery; one of the start-up
    /// dependencies (one shared instance; nothing in the tree calls on it yet, and the explorer
    /// view model it would feed is missing).
    /// </summary>
    public class DiscoveredVenueExplorerMediator : IDependency
    {
    }
}
