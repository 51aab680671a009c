namespace Utilities.ViewModels
{
    /// <summary>
    /// The line between groups of context menu entries.
    /// </summary>
    public class SeparatorViewModel
    {
    }
}
