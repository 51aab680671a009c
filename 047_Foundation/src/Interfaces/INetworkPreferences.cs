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

        /// <summary>The proxy connections, each with its address and whether it is used.</summary>
        System.Collections.Generic.List<IProxyInfo> ProxyInfo { get; set; }
    }
}
