namespace PMShell.Options
{
    /// <summary>
    /// The add-connection dialog the connectivity page shows to pick a network interface.
    /// </summary>
    public interface IAddNetworkConnection
    {
    }
}
