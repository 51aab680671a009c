using System.Collections.Generic;

namespace PMShell
{
    /// <summary>
    /// Checks a list of proxy or static route addresses; the message is empty when every entry is
    /// a valid address listed once.
    /// </summary>
    public interface IProxyInfoParser
    {
        void ParseProxyInfo(List<string> proxyInfo, out string message);
    }
}
