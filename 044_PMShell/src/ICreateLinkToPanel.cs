namespace PMShell
{
    /// <summary>
    /// Links a control to a panel (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface ICreateLinkToPanel
    {
    }
}
