/*
 * Runs two in-process routers over loopback so that one messaging endpoint, registered as node 1
 * behind a substitute discovery manager, discovers node 2. It then checks that renaming and
 * removing that online node's container send the expected set-attributes messages and a goodbye.
 * Discovery events and messages arriving at node 2 are collected in blocking collections, so each
 * step can wait up to 5 seconds for its message. The shared node collection manager gets the
 * substitute discovery manager before the connections open and gets the old one back in finally,
 * after which both endpoints stop and every connection closes.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using Foundation;
using Foundation.Interfaces;
using Utilities;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    [Collection("Networking")]
    public class PMNodeCollectionManagerTests
    {
        /// <summary>
        /// Opens a connection on the router, gives it a fresh DeviceProtocol and one node cost
        /// entry for the given address, then builds and starts a messaging endpoint over the
        /// protocol's GUI connection for that entry list.
        /// </summary>
        private static IQMessaging Node(Router router, ushort node)
        {
            var proto = new DeviceProtocol();
            // OpenConnection's result is the key into the router's connection table, and the cast
            // expects that entry to be a ConnectionItem.
            var ci = (ConnectionItem)router._Connections[router.OpenConnection()];
            ci._Protocol = proto;
            ci.NodeCostItemList.Add(new Router.NodeCostItem(node, 0, new byte[16]));
            var messaging = new IQMessaging(null, proto.CreateGUIConnection(ci.NodeCostItemList));
            messaging.Start(0);
            return messaging;
        }

        [Fact]
        public void RenamingAndRemovingAnOnlineNodeSendsItsContainerAttributes()
        {
            var app = new Router(null);
            var device = new Router(null);
            IQMessaging mine = Node(app, 1);
            IQMessaging other = Node(device, 2);
            var ncm = NodeCollectionManager.CreateInstance();
            // Kept so that finally can put it back on the shared instance for later tests.
            DiscoveryManager before = ncm.DiscoveryManager;
            var dm = new DiscoveryManager(mine, null);
            ncm.DiscoveryManager = dm;
            // The event handlers add to these collections, so the test can wait for each event
            // with TryTake and a timeout.
            var online = new BlockingCollection<ushort>();
            var sets = new BlockingCollection<ATTRIB_DATA[]>();
            var goodbyes = new BlockingCollection<ushort>();
            dm.NodeOnline += n => online.Add(n.NodeAddress);
            other.ReceiveSetAttributes += (attribs, dest, src, flags) => sets.Add(attribs);
            other.ReceiveGoodbye += (dest, src, flags) => goodbyes.Add(src.node);
            var pm = new global::Storage.PMNodeCollectionManager();
            try
            {
                Assert.True(app.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                device.OpenTCPConnection("127.0.0.1", HiQnetListener.SockConst.HIQNET_PORT, 2000);
                // Node 2 sends a discovery to address 1, and the NodeOnline handler then records
                // the new node.
                Assert.True(other.SendDisco(new IQNetAddress(1), 5000));
                ushort address;
                Assert.True(online.TryTake(out address, 5000));
                // The node is looked up by address 2; the address taken from the queue is not
                // compared.
                var node = dm.GetOnlineNode(2);

                pm.PMRenameContainerNameofOnlineNode(node, "Left Hang");
                ATTRIB_DATA[] got;
                Assert.True(sets.TryTake(out got, 5000));
                // Single requires that exactly one attribute, Container, was sent, and its value
                // deserializes as venue data carrying the new name.
                Assert.Equal((ushort)NodeAttributes.Container, got.Single().ID);
                Assert.Equal("Left Hang", new VenueData().Deserialize((byte[])got[0].Val).ContainerName);

                pm.PMRemoveOnlineNodeFromContainer("not a node"); // ignored: nothing sent
                // Removal sends one set with Container, X, Y, Z and PresetData in that order, with
                // an empty Container value, followed by a goodbye from node 1.
                pm.PMRemoveOnlineNodeFromContainer(node);
                Assert.True(sets.TryTake(out got, 5000));
                var ids = new[] { NodeAttributes.Container, NodeAttributes.ContainerX, NodeAttributes.ContainerY, NodeAttributes.ContainerZ, NodeAttributes.PresetData };
                Assert.Equal(ids.Select(a => (ushort)a).ToArray(), got.Select(a => a.ID).ToArray());
                Assert.Empty((byte[])got[0].Val);
                Assert.True(goodbyes.TryTake(out address, 5000));
                Assert.Equal(1, address);
                // No further set is queued beyond the two already taken.
                Assert.Empty(sets);
            }
            finally
            {
                ncm.DiscoveryManager = before;
                mine.Stop();
                other.Stop();
                device.CloseAllConnections();
                app.CloseAllConnections();
            }
        }
    }
}
