/*
 * Exercises the TCP physical layer on loopback. One test opens a client stream and wraps the
 * accepted socket as a server stream. It sends bytes one way, then closes the client and checks
 * that the closed client drops further sends and the server's receive throws. The other test
 * connects to a port nothing listens on and expects a PHY_IO_ERROR.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using TELTANEX.VALRIBEX.Networking;
using Xunit;

namespace Tests.Networking
{
    [Collection("Networking")]
    public class TransportTests
    {
        [Fact]
        public void TcpSessionOpensWithinItsTimeoutCarriesBytesAndCloses()
        {
            // Port 0 lets the system pick a free port; the chosen port is read back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            var phy = new TCPPhy();
            IPhyStream client = phy.getStream(null, new PhyAddress("127.0.0.1", port), 0, 2000);
            // The server side is the same stream type built around the socket the listener
            // accepted, not a new connection.
            IPhyStream server = phy.getStream(null, new PhyAddress("127.0.0.1", port), 0, listener.AcceptSocket());
            // Stopping the listener does not affect the connection it already accepted.
            listener.Stop();

            byte[] hello = Encoding.ASCII.GetBytes("HiQnet");
            client.Send(hello, hello.Length, 1000);
            Assert.Equal(hello, server.Receive(hello.Length, 1000));

            client.Close();
            Assert.Null(client.GetSocket());
            client.Send(hello, hello.Length, 1000); // a closed stream drops the data quietly
            // Once the client has closed, a receive on the server side raises NetworkException
            // instead of returning no data.
            Assert.Throws<NetworkException>(() => server.Receive(1, 1000));
            server.Close();
        }

        [Fact]
        public void OpeningToAPortNobodyListensOnFails()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            // The port was free a moment ago and now has no listener, so the connect below is
            // refused.
            listener.Stop();

            var e = Assert.Throws<NetworkException>(() => new TCPStream("127.0.0.1", port, 2000));
            Assert.Equal(NetworkException.CODES.PHY_IO_ERROR, e.Code);
        }
    }
}
