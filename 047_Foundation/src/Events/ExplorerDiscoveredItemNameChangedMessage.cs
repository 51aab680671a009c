namespace Foundation
{
    /// <summary>
    /// Published when a discovered (online) item is renamed.
    /// </summary>
    public class ExplorerDiscoveredItemNameChangedMessage : ExplorerItemNameChangedMessage
    {
    }
}
