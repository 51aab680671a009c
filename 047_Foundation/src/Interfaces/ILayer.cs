using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A layer of the venue: the items drawn on it (the venue's root collection is the first layer).
    /// </summary>
    public interface ILayer : IHaveKey<IVenueElementKey>
    {
        IEnumerable<IVenueItem> Items { get; }
    }
}
