namespace PMShell
{
    /// <summary>
    /// Tracks the open room view models (bound to an inert mock: Performance Manager has no rooms).
    /// </summary>
    public interface IRoomViewModelTracker
    {
    }
}
