namespace PMShell
{
    /// <summary>
    /// Recalls venue presets (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IVenuePresetRecallService
    {
    }
}
