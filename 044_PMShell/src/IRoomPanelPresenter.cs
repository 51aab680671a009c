namespace PMShell
{
    /// <summary>
    /// Shows room control panels (bound to an inert mock: Performance Manager has no rooms).
    /// </summary>
    public interface IRoomPanelPresenter
    {
    }
}
