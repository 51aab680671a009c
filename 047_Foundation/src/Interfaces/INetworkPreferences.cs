namespace Foundation.Interfaces
{
    /// <summary>
    /// The network part of the preferences.
    /// </summary>
    public interface INetworkPreferences
    {
        /// <summary>
        /// The application's own HiQnet node address.
        /// </summary>
        ushort AppIQNetAddrInfo { get; set; }
    }
}
