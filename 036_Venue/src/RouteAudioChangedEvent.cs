namespace Venue
{
    /// <summary>
    /// Published when audio routing changes, so device states redraw.
    /// </summary>
    public class RouteAudioChangedEvent
    {
    }
}
