namespace PMShell
{
    /// <summary>
    /// The BLU link audio-routing properties screen (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IRouteAudioBLULinkPropertiesViewModel
    {
    }
}
