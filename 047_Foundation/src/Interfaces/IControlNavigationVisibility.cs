namespace Foundation.Interfaces
{
    /// <summary>
    /// Shows or hides a navigation pane.
    /// </summary>
    public interface IControlNavigationVisibility
    {
        void SetPaneVisibility(string paneName, bool isVisible);
    }
}
