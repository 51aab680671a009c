/*
 * Defines a callback that takes received stream data with its socket, and a struct pairing a
 * packet with a destination address.
 */
namespace HiQnetLib
{
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;

    public delegate void HiQDataReceivedHandler(Stream mem, Socket socket);

    public struct QueuedHiQMessage
    {
        public HiQnetLib.Packet.HiQPacket msg;
        public IPAddress dest;
    }
}
