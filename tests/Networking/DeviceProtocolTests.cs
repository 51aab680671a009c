/*
 * Checks that a device protocol raises its online event only for a node's first DeviceOnline and
 * its offline event only for the first DeviceOffline. While a node is online it reports that
 * node's max payload and guid. Unknown or offline nodes fall back to GUIProtocol.MAX_PAYLOAD and
 * an empty guid.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Networking;
using Xunit;

namespace Tests.Networking
{
    [Collection("Networking")]
    public class DeviceProtocolTests
    {
        [Fact]
        public void DeviceGoesOnlineAndOfflineOnce()
        {
            var proto = new DeviceProtocol();
            var events = new List<string>();
            // Records node, cost and the guid's first byte; node 0x21 prints as 33, so the
            // expected entry is "on 33 3 7".
            proto.ConnectionActive += (p, node, cost, g) => { events.Add("on " + node + " " + cost + " " + g[0]); return true; };
            proto.ConnectionInactive += (p, node) => events.Add("off " + node);
            var guid = new GUID_BLOCK_TYPE(new byte[] { 7, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 });

            proto.DeviceOnline(0x21, guid, 3, 800);
            // A repeat for a node already online changes nothing: the payload stays 800 and the
            // guid stays the first one, and no second "on" entry is recorded.
            proto.DeviceOnline(0x21, new GUID_BLOCK_TYPE(), 4, 900);

            Assert.Equal(800u, proto.GetMaxPayload(0x21));
            Assert.Equal(guid, proto.GetGuidForNode(0x21));
            Assert.Equal(GUIProtocol.MAX_PAYLOAD, proto.GetMaxPayload(0x22));
            Assert.Equal(new GUID_BLOCK_TYPE(), proto.GetGuidForNode(0x22));

            proto.DeviceOffline(0x21);
            // The second offline call for the same node adds no entry.
            proto.DeviceOffline(0x21);

            Assert.Equal(GUIProtocol.MAX_PAYLOAD, proto.GetMaxPayload(0x21));
            Assert.Equal(new[] { "on 33 3 7", "off 33" }, events);
        }
    }
}
