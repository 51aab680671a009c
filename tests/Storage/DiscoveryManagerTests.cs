/*
 * Runs two routers over loopback TCP, one as the application and one as a device, and follows node
 * 2 through a DiscoveryManager. The device's disco puts it online once, and its name reply raises
 * NameChanged. A readdress request reaches the device, and its goodbye takes it offline. Events
 * arrive on handler threads, so each is added to a BlockingCollection and taken with a timeout.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Net;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Storage
{
    /// <summary>
    /// Tests in the Networking collection run one at a time rather than in parallel with each
    /// other.
    /// </summary>
    [Collection("Networking")]
    public class DiscoveryManagerTests
    {
        /// <summary>
        /// Opens a connection on the router, gives it a device protocol and a route entry for the
        /// given node number, then starts messaging over a GUI connection built from that entry
        /// list.
        /// </summary>
        private static IQMessaging Node(Router router, ushort node)
        {
            var proto = new DeviceProtocol();
            var ci = (ConnectionItem)router._Connections[router.OpenConnection()];
            ci._Protocol = proto;
            ci.NodeCostItemList.Add(new Router.NodeCostItem(node, 0, new byte[16]));
            var messaging = new IQMessaging(null, proto.CreateGUIConnection(ci.NodeCostItemList));
            messaging.Start(0);
            return messaging;
        }

        [Fact]
        public void DiscoNameReaddressAndGoodbyeFollowANodeFromOnlineToOffline()
        {
            var app = new Router(null);
            var device = new Router(null);
            IQMessaging mine = Node(app, 1);
            IQMessaging other = Node(device, 2);
            var dm = new DiscoveryManager(mine, null);
            var got = new BlockingCollection<string>();
            dm.NodeOnline += n => got.Add("online " + n.NodeAddress);
            ((IDiscoveryManager)dm).NodeOffline += n => got.Add("offline " + n.NodeAddress);
            dm.NameChanged += (a, name) => got.Add("name " + a + " " + name);
            other.ReceiveSetAddress += (serial, node, net, info, dest, src, flags) => got.Add("set address " + dest.node + "->" + node);
            try
            {
                // The application side starts listening on loopback before the device connects to
                // it on the HiQnet port.
                Assert.True(app.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                device.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);

                Assert.True(other.SendDisco(new IQNetAddress(1), 5000));
                Assert.Equal("online 2", Next(got));
                Assert.True(other.SendDisco(new IQNetAddress(1), 5000)); // already online: no second event
                var name = new[] { new ATTRIB_DATA(eNmAttributes.NMATTR_ID_OBJ_NAME, eSvValueTypes.STRING, "Rack A") };
                // The device sends the object-name attribute "Rack A" to node 1. The manager
                // stores it on the online node and raises NameChanged.
                Assert.True(other.SendGetAttributesInfo(name, new IQNetAddress(1), other.MyAddress, 0));
                Assert.Equal("name 2 Rack A", Next(got));
                Assert.Equal("Rack A", dm.GetOnlineNode(2).Name);
                Assert.Single(dm.OnlineNodeList);
                // The manager sends node 2 a set-address request for 7. The device's
                // ReceiveSetAddress handler records the destination 2 and the new number 7.
                Assert.True(dm.ReaddressDevice(2, 7));
                Assert.Equal("set address 2->7", Next(got));
                Assert.False(dm.ReaddressDevice(9, 7)); // never seen: nothing to send

                Assert.True(other.SendGoodbye(new IQNetAddress(1)));
                Assert.Equal("offline 2", Next(got));
                Assert.Null(dm.GetOnlineNode(2));
            }
            finally
            {
                // Runs even when an assert fails: the messaging loops stop first, then both
                // routers close their connections.
                mine.Stop();
                other.Stop();
                device.CloseAllConnections();
                app.CloseAllConnections();
            }
        }

        /// <summary>
        /// Waits up to 5000 ms for the next event text and fails with a message if none arrives.
        /// </summary>
        private static string Next(BlockingCollection<string> got)
        {
            string s;
            Assert.True(got.TryTake(out s, 5000), "no message arrived");
            return s;
        }
    }
}
