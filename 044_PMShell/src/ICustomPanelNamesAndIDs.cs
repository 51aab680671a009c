namespace PMShell
{
    /// <summary>
    /// The names and ids of the custom control panels (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface ICustomPanelNamesAndIDs
    {
    }
}
