namespace PMShell
{
    /// <summary>
    /// The AVB audio-routing properties screen (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IRouteAudioAVBPropertiesViewModel
    {
    }
}
