namespace PMShell
{
    /// <summary>
    /// Makes room control panels (bound to an inert mock: Performance Manager has no rooms).
    /// </summary>
    public interface IRoomPanelFactory
    {
    }
}
