namespace Venue.Models
{
    /// <summary>Finding the venue's elements (bound to VenueElementCollection by 044 PMVenueModule).</summary>
    public interface IVenueElementLookup
    {
    }
}
