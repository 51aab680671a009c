using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// One proxy connection as the proxy connections file holds it: an "address[:port] active"
    /// line, active written as 1 or 0.
    /// </summary>
    public class ProxyInfo : IProxyInfo
    {
        public ProxyInfo(string ipAddressWithPort, bool isActive)
        {
            IPAddressWithPort = ipAddressWithPort;
            IsActive = isActive;
        }

        public string IPAddressWithPort { get; set; }

        public bool IsActive { get; set; }
    }
}
