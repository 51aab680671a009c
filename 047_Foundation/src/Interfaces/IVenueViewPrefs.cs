namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue view part of the preferences.
    /// </summary>
    public interface IVenueViewPrefs
    {
    }
}
