namespace PMShell
{
    /// <summary>
    /// The explorer of function state variables (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IFSVExplorerService
    {
    }
}
