namespace Venue.Constants
{
    /// <summary>
    /// The venue ribbon's flags, imported statically by PMVenueViewModel (no flag is read yet).
    /// </summary>
    internal static class RibbonFlags
    {
    }
}
