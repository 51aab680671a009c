using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The device explorer tree: finds venue items by key and discovered items by key or name.
    /// </summary>
    public interface IExplorer
    {
        IVenueExplorerItem FindVenueItemByKey(IVenueElementKey key);

        IVenueExplorerItem FindDiscoveredByKey(IVenueElementKey key);

        IVenueExplorerItem FindDiscoveredByName(string name, Type itemType);
    }
}
