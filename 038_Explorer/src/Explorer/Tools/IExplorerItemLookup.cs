namespace Explorer.Tools
{
    /// <summary>
    /// Looks up explorer items for the other parts of the shell.
    /// </summary>
    public interface IExplorerItemLookup
    {
    }
}
