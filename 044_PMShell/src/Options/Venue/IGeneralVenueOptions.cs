namespace TELTANEX.Services.Options
{
    /// <summary>
    /// The venue's general options.
    /// </summary>
    public interface IGeneralVenueOptions
    {
    }
}
