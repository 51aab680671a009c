/*
 * Checks how an array explorer item sums up its children. It is a drag source once it has any
 * child, and locating if any child is locating. It needs a firmware update when the manager says a
 * child's address needs one. A device state message refreshes IsLocating only when its key belongs
 * to a node in the discovery manager's online list.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Xunit;

namespace Tests.PMViews
{
    public class DiscoveredExplorerItemTests
    {
        /// <summary>
        /// Builds a tree item whose device model has the given address and locating flag.
        /// </summary>
        private static ITreeViewItem Device(ushort address, bool locating)
        {
            var model = new Mock<IDiscoveredDeviceModel>();
            model.SetupGet(m => m.Address).Returns(address);
            model.SetupGet(m => m.IsLocating).Returns(locating);
            var item = new Mock<ITreeViewItem>();
            item.SetupGet(i => i.Model).Returns(model.Object);
            return item.Object;
        }

        [Fact]
        public void ArrayItemSummarisesItsDevicesAndRefreshesLocateOnTheirStateChange()
        {
            var key = new Mock<IVenueElementKey>().Object;
            var node = new Mock<IDetectedNode>();
            node.SetupGet(n => n.Key).Returns(key);
            node.SetupGet(n => n.NodeAddress).Returns((ushort)7);
            var dm = new Mock<IDiscoveryManager>();
            dm.SetupGet(d => d.OnlineNodeList).Returns(new List<IDetectedNode> { node.Object });
            var ncm = new Mock<IPMNodeCollectionManager>();
            // Only address 7 needs new firmware, so the array needs an update once device 7 is a
            // child.
            ncm.Setup(n => n.IsFirmwareUpdateRequired(7)).Returns(true);

            var array = new DiscoveredArrayExplorerItem(new Mock<IDiscoveredCollectionModel>().Object, null,
                new Mock<IEventAggregator>().Object, ncm.Object, dm.Object);
            Assert.False(array.IsDragSource);   // nothing to add yet
            Assert.False(array.IsLocating);

            array.Children.Add(Device(5, false));
            array.Children.Add(Device(7, true));
            Assert.True(array.IsDragSource);
            // The device at address 7 is locating, and that alone makes the array locating.
            Assert.True(array.IsLocating);
            Assert.True(array.IsFirmwareUpdateReq);

            var raised = new List<string>();
            array.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            array.Handle(new ExplorerItemDeviceStateChangedMessage { Key = new Mock<IVenueElementKey>().Object });
            Assert.Empty(raised);   // node not online: ignored
            array.Handle(new ExplorerItemDeviceStateChangedMessage { Key = key });
            // The key of online node 7 triggers exactly one change notification, for IsLocating.
            Assert.Equal(new[] { "IsLocating" }, raised);
        }
    }
}
