using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace PMShell
{
    /// <summary>
    /// Checks "address" or "address:port" entries: each must be an IPv4 address (with a port
    /// from 1 to 65535 if one is given) and appear only once. Each problem adds a line to the
    /// message.
    /// </summary>
    public class ProxyInfoParser : IProxyInfoParser
    {
        public void ParseProxyInfo(List<string> proxyInfo, out string message)
        {
            var problems = new StringBuilder();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string entry in proxyInfo)
            {
                string text = (entry ?? string.Empty).Trim();
                if (!IsValid(text))
                    problems.AppendLine(string.Format("{0} is not a valid address.", text));
                else if (!seen.Add(text))
                    problems.AppendLine(string.Format("{0} is listed more than once.", text));
            }
            message = problems.ToString().TrimEnd();
        }

        private static bool IsValid(string text)
        {
            string[] parts = text.Split(':');
            if (parts.Length > 2)
                return false;
            IPAddress address;
            if (parts[0].Split('.').Length != 4 || !IPAddress.TryParse(parts[0], out address))
                return false;
            ushort port;
            return parts.Length == 1 || (ushort.TryParse(parts[1], out port) && port != 0);
        }
    }
}
