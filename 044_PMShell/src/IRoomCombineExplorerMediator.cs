namespace PMShell
{
    /// <summary>
    /// Keeps the explorer in step with combined rooms (bound to an inert mock: Performance Manager has no rooms).
    /// </summary>
    public interface IRoomCombineExplorerMediator
    {
    }
}
