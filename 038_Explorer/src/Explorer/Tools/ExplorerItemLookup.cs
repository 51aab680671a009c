namespace Explorer.Tools
{
    /// <summary>
    /// Explorer item lookup bound by the shell; no caller uses a member of it yet.
    /// </summary>
    public class ExplorerItemLookup : IExplorerItemLookup
    {
    }
}
