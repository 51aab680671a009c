/*
 * Runs two routers, each with one node set up by the Node helper, and connects them over loopback
 * TCP. The app-side node sends messages and the device-side node's events record what arrived as
 * strings in a blocking collection. The Next helper takes each string with a timeout, so every
 * assertion waits for its own message in turn. The first test covers disco, hello, multi-SV-set,
 * get-attributes, get-network-info and a refused hello. The second covers a TCP disco that carries
 * no network info.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Net;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using Utilities;
using Xunit;

namespace Tests.Networking
{
    [Collection("Networking")]
    public class IQMessagingTests
    {
        /// <summary>A program's own node: a router connection with a device protocol, as LoadSim sets it up.</summary>
        private static IQMessaging Node(Router router, ushort node)
        {
            // Builds the node on a new connection of the given router: the connection gets a
            // device protocol, and its cost list holds only this node's address with cost 0 and an
            // all-zero guid. The messaging object is built over that list and started before it is
            // returned, so callers only wire events and stop it.
            var proto = new DeviceProtocol();
            int n = router.OpenConnection();
            var ci = (ConnectionItem)router._Connections[n];
            ci._Protocol = proto;
            ci.NodeCostItemList.Add(new Router.NodeCostItem(node, 0, new byte[16]));
            var messaging = new IQMessaging(null, proto.CreateGUIConnection(ci.NodeCostItemList));
            messaging.Start(0);
            return messaging;
        }

        [Fact]
        public void MessagesSentOverLoopbackRaiseTheMatchingEventsWithTheSentValues()
        {
            var device = new Router(null);
            var app = new Router(null);
            IQMessaging b = Node(device, 2);
            IQMessaging a = Node(app, 1);
            var got = new BlockingCollection<string>();
            b.ReceiveDisco += (node, cost, guid, max, net, dest, src, flags, info) => got.Add("disco " + node + " " + src.node + "->" + dest.node);
            b.ReceiveHelloQuery += (dest, src, flags, session, mask) => got.Add("hello " + session + " " + ((flags & FLAGS.IQMSGFLAG_GUARANTEED) != 0));
            b.ReceiveMultiSvSet += (svs, dest, src, flags) => got.Add("svset " + svs[0].ID + "=" + svs[0].Value + " " + svs[1].ID + "=" + svs[1].Value + " obj " + dest.obj.ToString("X"));
            b.ReceiveGetAttributes += (aids, dest, src, flags) => got.Add("getattr " + string.Join(",", aids) + " flags " + flags);
            b.ReceiveGetNetworkInfo += (guid, nics, dest, src, flags) =>
            {
                var nic = (NetworkInfoInterfaceData)nics[0];
                got.Add("netinfo " + guid.Guid[15] + " " + nic.MaxMessageSize + " " + ((TCPIPNetworkInfo)nic.NetInfo).IPAddr);
            };
            b.ReceiveHelloError += (dest, src, flags, session, mask) => got.Add("b hello error " + session);
            a.ReceiveHelloError += (dest, src, flags, session, mask) => got.Add("a hello error from " + src.node);
            try
            {
                // The device router listens on the loopback address, and the app router then
                // connects to it on the HiQnet port with a 2000 ms timeout.
                Assert.True(device.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                app.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);

                // Node 2, object 0x10100; the svset handler prints dest.obj in hex, which gives
                // "10100".
                var dest = new IQNetAddress(2, 0x10100u);
                Assert.True(a.SendDisco(new IQNetAddress(2), 5000));
                // The disco reports sending node 1 and routing 1->2, so the source and destination
                // of the frame arrive unchanged.
                Assert.Equal("disco 1 1->2", Next(got));
                Assert.True(a.SendHello(new IQNetAddress(2), 77));
                // Session 77 arrives, and the hello is expected to carry the guaranteed flag.
                Assert.Equal("hello 77 True", Next(got));
                Assert.True(a.SendMultiSvSet(new[] { new SV_DATA_VAL(3, default(eSvValueTypes), (ushort)1234), new SV_DATA_VAL(4, default(eSvValueTypes), "Gain") }, dest));
                // Values of two types, a ushort and a string, travel in one message and come back
                // in the order sent.
                Assert.Equal("svset 3=1234 4=Gain obj 10100", Next(got));
                Assert.True(a.SendGetAttributes(new ushort[] { 1, 5 }, dest, a.MyAddress, FLAGS.IQMSGFLAG_GUARANTEED));
                // Attribute ids arrive in the order sent; the flags field prints as a plain
                // number.
                Assert.Equal("getattr 1,5 flags 32", Next(got));
                var info = new TCPIPNetworkInfo { IPAddr = IPAddress.Parse("127.0.0.9") };
                var guidBytes = new byte[16];
                guidBytes[15] = 0x42;
                Assert.True(a.SendGetNetworkInfo(new GUID_BLOCK_TYPE(guidBytes), new ArrayList { new NetworkInfoInterfaceData(1400, (byte)NETWORK_ID.TCPIP, info) }, new IQNetAddress(2)));
                // Byte 15 of the guid is 0x42, which prints as 66; the interface's max message
                // size and IP address also survive the round trip.
                Assert.Equal("netinfo 66 1400 127.0.0.9", Next(got));

                // A hello query must not carry a session number: it is refused, and the error
                // reply (code and text in its header) comes back as a hello error.
                IQFRAME hello = IQMessaging.CreateFrame(METHODS.HELLO, new IQNetAddress(2), a.MyAddress, (ushort)(FLAGS.IQMSGFLAG_GUARANTEED | FLAGS.IQMSGFLAG_SESSION_NO));
                // The header is given session number 5 together with the SESSION_NO flag, which is
                // what makes this hello refused.
                hello.Header.SessionNo = 5;
                Assert.True(a.SendFrame(hello, new M_IQDATA_HELLO { sessionNo = 9 }));
                // The two hello errors, one raised on each side, may arrive in either order, so
                // they are sorted before comparing.
                var errors = new[] { Next(got), Next(got) };
                Array.Sort(errors);
                Assert.Equal(new[] { "a hello error from 2", "b hello error 9" }, errors);
            }
            finally
            {
                // Both nodes are stopped before their routers' connections are closed, even when
                // an assertion fails.
                a.Stop();
                b.Stop();
                app.CloseAllConnections();
                device.CloseAllConnections();
            }
        }

        [Fact]
        public void ATcpDiscoWithoutNetworkInfoArrivesWithTheSendingAdaptersInfo()
        {
            // A node bot's disco (015 NodeBot.BroadcastDisco) names TCP/IP but carries no network
            // info, and a receiver drops such a disco: the adapter sending it adds its own.
            var device = new Router(null);
            var app = new Router(null);
            IQMessaging b = Node(device, 2);
            IQMessaging a = Node(app, 1);
            var got = new BlockingCollection<string>();
            // Only the node and whether the info arrived as TCP/IP info are recorded.
            b.ReceiveDiscoInfo += (node, cost, guid, max, net, dest, src, flags, info) => got.Add("disco " + node + " " + (info is TCPIPNetworkInfo));
            try
            {
                Assert.True(device.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                app.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);
                IQFRAME disco = IQMessaging.CreateFrame(METHODS.DISCO, new IQNetAddress(2), a.MyAddress, FLAGS.IQMSGFLAG_INFORMATION);
                // The payload names TCP/IP as its network and sets no network info; the assertion
                // expects TCP/IP info on arrival.
                Assert.True(a.SendFrame(disco, new M_IQDATA_DISCO { Node = 1, NetworkID = (byte)NETWORK_TYPE.IQNET_TCPIP }));
                Assert.Equal("disco 1 True", Next(got));
            }
            finally
            {
                a.Stop();
                b.Stop();
                app.CloseAllConnections();
                device.CloseAllConnections();
            }
        }

        /// <summary>
        /// Waits up to 5000 ms for the next recorded string and fails with "no message arrived" if
        /// none comes, so a lost message fails the test instead of hanging it.
        /// </summary>
        private static string Next(BlockingCollection<string> got)
        {
            string s;
            Assert.True(got.TryTake(out s, 5000), "no message arrived");
            return s;
        }
    }
}
