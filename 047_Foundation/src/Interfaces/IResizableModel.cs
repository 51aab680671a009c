namespace Foundation.Interfaces
{
    /// <summary>
    /// A plain venue item (not a device or collection) that the user can resize on the venue.
    /// </summary>
    public interface IResizableModel : IVenueItem
    {
    }
}
