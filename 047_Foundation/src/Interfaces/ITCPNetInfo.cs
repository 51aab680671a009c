using System.Net;

namespace Foundation.Interfaces
{
    /// <summary>The TCP/IP network info of a node: its IP address.</summary>
    public interface ITCPNetInfo
    {
        IPAddress IpAddress { get; }
    }
}
