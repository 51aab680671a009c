using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue's devices and collections, found by key or by network address.
    /// </summary>
    public interface INodeAggregator
    {
        int CollectionCount { get; }

        INodeCollection Root { get; }

        int VenueDeviceCount { get; }

        IEnumerable<INode> VenueNodes { get; }

        IVenueItem GetByElementKey(IVenueElementKey key);

        bool IsDeviceLocked(INode node);
    }
}
