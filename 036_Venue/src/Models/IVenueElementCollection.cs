namespace Venue.Models
{
    /// <summary>The venue's elements (bound to VenueElementCollection by 044 PMVenueModule).</summary>
    public interface IVenueElementCollection
    {
    }
}
