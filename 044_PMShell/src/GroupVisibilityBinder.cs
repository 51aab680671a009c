namespace PMShell
{
    /// <summary>
    /// Binds the visibility of the ribbon's groups (one shared instance; nothing in the tree calls
    /// on it yet).
    /// </summary>
    public class GroupVisibilityBinder : IGroupVisibilityBinder
    {
    }
}
