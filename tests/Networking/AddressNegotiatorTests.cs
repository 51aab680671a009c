/*
 * Checks how an address negotiator behaves against a loopback listener that holds one simulated
 * node. The node's request-address handler answers with an address-used reply only while the local
 * flag is set. With the flag clear, the first negotiation succeeds and picks an address in
 * 1..0xfffd. With the flag set, a second negotiation reports AddressInUse and keeps the address it
 * already had. The test also checks that the global router is the same object at the end.
 */
using System.Collections;
using System.Net;
using TELTANEX.VALRIBEX.Networking;
using Utilities;
using Xunit;

namespace Tests.Networking
{
    [Collection("Networking")]
    public class AddressNegotiatorTests
    {
        [Fact]
        public void AnOfferedAddressIsTakenUnlessANodeAnswersThatItIsUsed()
        {
            // The HiQnet listener on this machine: a router listening on loopback with one node.
            Router global = Router.GlobalNetwork;
            var listener = new Router(null);
            // The saved global router is put back right after the listener is built, and the final
            // assertion checks it is still that object after both negotiations.
            Router.GlobalNetwork = global;
            var proto = new DeviceProtocol();
            var ci = (ConnectionItem)listener._Connections[listener.OpenConnection()];
            ci._Protocol = proto;
            // Node 7 with cost 0 and an all-zero guid is the only node this connection reports.
            ci.NodeCostItemList.Add(new Router.NodeCostItem(7, 0, new byte[16]));
            var node = new IQMessaging(null, proto.CreateGUIConnection(ci.NodeCostItemList));
            bool answer = false;
            node.ReceiveRequestAddress += (address, dest, src, flags) =>
            {
                // The flag is read each time a request arrives, so one handler serves both phases;
                // the reply tells the requester (src.node) that the node's own address is taken.
                if (answer) node.SendAddressUsed(new IQNetAddress(src.node), node.MyAddress);
            };
            try
            {
                node.Start(0, 0, 0);
                Assert.True(listener.OpenHiQnetAppConnection(new Hashtable(), IPAddress.Loopback, true, null, false, false));
                var negotiator = new AddressNegotiator(true);

                Assert.Equal(AddressNegotiator.AddressNegotiatorStatus.Success, negotiator.NegotiateNodeAddress());
                Assert.InRange(negotiator.NodeAddress, 1, 0xfffd);

                // Set only after the first negotiation, so that one gets no objection and
                // succeeds.
                answer = true;
                ushort taken = negotiator.NodeAddress;
                Assert.Equal(AddressNegotiator.AddressNegotiatorStatus.AddressInUse, negotiator.NegotiateNodeAddress());
                Assert.Equal(taken, negotiator.NodeAddress);
                Assert.Same(global, Router.GlobalNetwork);
            }
            finally
            {
                // Stopping the node before closing the router's connections tears down in the
                // reverse order of setup.
                node.Stop();
                listener.CloseAllConnections();
            }
        }
    }
}
