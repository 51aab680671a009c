namespace Venue.Models
{
    /// <summary>
    /// The venue's elements as one collection (044 PMVenueModule binds it, "just in case", for
    /// both interfaces); nothing in the tree asks it for more than being there.
    /// </summary>
    public class VenueElementCollection : IVenueElementCollection, IVenueElementLookup
    {
    }
}
