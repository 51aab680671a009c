namespace Foundation.Interfaces
{
    /// <summary>
    /// A surface that has the navigation bar's pane shown with it (SetPaneVisibility).
    /// </summary>
    public interface IControlNavigationVisibility
    {
    }

    public static class ControlNavigationVisibilityExtensions
    {
        /// <summary>Shows the navigation pane's view model through the window governor.</summary>
        public static void SetPaneVisibility(this IControlNavigationVisibility surface, IWindowGovernor windowGovernor, object navigationViewModel)
        {
            windowGovernor.Show(navigationViewModel);
        }
    }
}
