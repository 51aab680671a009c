namespace PMShell
{
    /// <summary>
    /// Arranges device windows while online (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IOnlineWindowOrganizer
    {
    }
}
