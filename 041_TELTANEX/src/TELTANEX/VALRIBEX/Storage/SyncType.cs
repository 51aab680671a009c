namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// How a node is synchronized with its device, as a product's GetSyncTypeFunc decides it.
    /// </summary>
    public enum SyncType
    {
    }
}
