namespace PMShell
{
    /// <summary>
    /// Decides which screens may show while the venue runs full screen (bound to a mock that allows every screen).
    /// </summary>
    public interface IRunVenueFullScreenOrganizer
    {
        bool IsScreenAllowed(object screen);
    }
}
