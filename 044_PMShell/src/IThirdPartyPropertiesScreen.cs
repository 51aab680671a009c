namespace PMShell
{
    /// <summary>
    /// The properties screen of a third-party device (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IThirdPartyPropertiesScreen
    {
    }
}
