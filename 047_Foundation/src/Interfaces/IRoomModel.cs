using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A room of the venue: a named collection of venue items.
    /// </summary>
    public interface IRoomModel : INodeCollection
    {
        new string Name { get; set; }

        IEnumerable<IVenueItem> Items { get; }
    }
}
