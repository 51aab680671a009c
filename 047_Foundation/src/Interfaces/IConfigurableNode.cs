namespace Foundation.Interfaces
{
    /// <summary>
    /// A node that is marked busy while its configuration is synchronized.
    /// </summary>
    public interface IConfigurableNode
    {
        bool SyncSetBusy { get; set; }

        void InvokeBusy(bool busy);
    }
}
