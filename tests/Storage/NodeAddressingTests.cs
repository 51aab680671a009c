/*
 * Checks address handling in the node collection manager: finding a free block of addresses,
 * handing out the lowest free address, matching a planned node to a discovered address, and
 * forwarding device-state changes. Each test creates the singleton and destroys it in finally.
 */
using System.Collections.Generic;
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class NodeAddressingTests
    {
        [Fact]
        public void AddressBlocksSkipUsedAddressesAndMatchingFreesTheDiscoveredAddress()
        {
            var ncm = NodeCollectionManager.CreateInstance();
            try
            {
                foreach (ushort a in new ushort[] { 1, 2, 4 }) ncm.Add(new TestAmpNode(a, false, null, true));
                ushort start = 1;
                // With 1, 2 and 4 taken, a two-address increasing block from 1 cannot use 1–2 or
                // 3–4, so start moves to 5.
                Assert.True(ncm.GetNewNodeAddrBlock(false, ref start, 2, 1, AddressDirection.INCREASING));
                Assert.Equal(5, start);
                // The lowest unused single address is 3.
                Assert.Equal(3, ncm.GetNewNodeAddress());

                var planned = new TestAmpNode(7, false, null, true);
                ncm.Add(planned);
                // When the callback returns false, the planned node stays at 7. When it returns
                // true, the node moves to the discovered address 4 and is marked matched.
                ncm.AddMatchedDevice(4, planned, message => false);
                Assert.Equal(7, planned.Address);

                ncm.AddMatchedDevice(4, planned, message => true);
                Assert.Equal(4, planned.Address);
                Assert.True(planned.IsMatched);
                // Afterwards a node is found at 3, and address 4, which two nodes now used, shows
                // no conflict.
                Assert.NotNull(ncm.GetNodeByAddress(3));
                Assert.False(ncm.DoesAddressConflictExist(4));
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }

        [Fact]
        public void AVenueNodesStateChangeReachesTheNodeManagersListenersOnce()
        {
            var ncm = NodeCollectionManager.CreateInstance();
            try
            {
                var node = new TestAmpNode(9, false, null, true);
                var told = new List<KeyValuePair<ushort, enDeviceState>>();
                // Setting the same state twice raises one event, and a change after Remove raises
                // none. The list therefore holds only (9, DeviceFault).
                ncm.DeviceStateChanged += (a, s) => told.Add(new KeyValuePair<ushort, enDeviceState>(a, s));
                ncm.Add(node);
                node.CurrentDeviceState = enDeviceState.DeviceFault;
                node.CurrentDeviceState = enDeviceState.DeviceFault;
                ncm.Remove(node);
                node.CurrentDeviceState = enDeviceState.NormalOperation;
                Assert.Equal(new[] { new KeyValuePair<ushort, enDeviceState>(9, enDeviceState.DeviceFault) }, told);
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
