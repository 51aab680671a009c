using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A venue object that holds other venue objects (searched when an item is looked up by key).
    /// </summary>
    public interface IHaveVenueObjectChildren
    {
        IEnumerable<IVenueObject> VenueObjectChildren { get; }
    }
}
