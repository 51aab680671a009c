namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the view settings stored with a venue.
    /// </summary>
    public interface IVenueViewInfo
    {
    }
}
