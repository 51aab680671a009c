namespace PMShell
{
    /// <summary>
    /// Makes the explorer items of combinable room groups (Performance Manager has no rooms).
    /// </summary>
    public interface ICombinableGroupExplorerItemFactory
    {
    }
}
