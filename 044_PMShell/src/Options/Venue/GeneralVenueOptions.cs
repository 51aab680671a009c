namespace TELTANEX.Services.Options
{
    /// <summary>
    /// The venue's general options: bound as a singleton "just in case" (PMVenueModule), nothing
    /// depends on it yet.
    /// </summary>
    public class GeneralVenueOptions : IGeneralVenueOptions
    {
    }
}
