using Foundation.Interfaces;

namespace Utilities.Collections
{
    /// <summary>
    /// Keeps the explorer in step with the venue; one of the start-up dependencies (one shared
    /// instance; nothing in the tree calls on it yet, and the explorer view model it would feed is
    /// missing).
    /// </summary>
    public class VenueExplorerMediator : IDependency
    {
    }
}
