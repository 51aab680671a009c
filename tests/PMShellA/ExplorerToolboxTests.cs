/*
 * Checks the discovered-device explorer items. A rack item names itself from its child count and
 * its container, and ignores device state messages whose key belongs to no online node. A device
 * item formats its place in its container by the container type. Moq mocks supply the models, the
 * event aggregator, the node collection manager and the discovery manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Xunit;

namespace Tests.PMShellA
{
    public class ExplorerToolboxTests
    {
        /// <summary>
        /// Builds an explorer item whose Model is the given object.
        /// </summary>
        private static ITreeViewItem Item(object model)
        {
            var item = new Mock<IVenueExplorerItem>();
            item.SetupGet(i => i.Model).Returns(model);
            return item.Object;
        }

        [Fact]
        public void RackItemSummarisesItsDevicesAndIgnoresStateOfNodesNoLongerOnline()
        {
            var venue = new VenueData { ContainerType = DeviceContainerType.Rack, ContainerId = 4 };
            var device = new Mock<IDiscoveredDeviceModel>();
            device.SetupGet(d => d.VenueData).Returns(venue);
            device.SetupGet(d => d.Address).Returns((ushort)9);
            var model = new Mock<IDiscoveredCollectionModel>();
            model.SetupGet(m => m.Name).Returns("Left");
            var dm = new Mock<IDiscoveryManager>();
            dm.SetupGet(d => d.OnlineNodeList).Returns(new List<IDetectedNode>());
            var rack = new DiscoveredRackExplorerItem(model.Object, null, new Mock<IEventAggregator>().Object,
                new Mock<IPMNodeCollectionManager>().Object, dm.Object);

            // The same device model is added twice. The summary counts children, not distinct
            // devices.
            rack.Children.Add(Item(device.Object));
            rack.Children.Add(Item(device.Object));
            // Two children give "Rack-2 devices".
            Assert.Equal("Rack-2 devices", rack.Address);
            // The container id, 4, comes first, then the collection model's name.
            Assert.Equal("4 Left", rack.ContainerInfo);

            var raised = new List<string>();
            ((INotifyPropertyChanged)rack).PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // OnlineNodeList is empty, so no online node has this fresh key. The message changes
            // nothing and raises no PropertyChanged.
            rack.Handle(new ExplorerItemDeviceStateChangedMessage { Key = new Mock<IVenueElementKey>().Object });
            Assert.Empty(raised);
        }

        [Fact]
        public void DiscoveredDeviceShowsItsPlaceInItsContainerByContainerType()
        {
            var venue = new VenueData { ContainerName = "Rack A", ContainerId = 3, ContainerType = DeviceContainerType.Rack,
                ContainerPosition = new System.Drawing.Point(2, 0) };
            var model = new Mock<IDiscoveredDeviceModel>();
            model.SetupGet(m => m.VenueData).Returns(venue);
            model.SetupGet(m => m.Address).Returns((ushort)42);
            var item = new PMDiscoveredDeviceExplorerItem(model.Object, null, new Mock<IEventAggregator>().Object,
                new Mock<IPMNodeCollectionManager>().Object, null, new Mock<IDiscoveryManager>().Object);

            // Address 42 is zero-padded to six digits after the D, so items sort by address as
            // text.
            Assert.Equal("D000042", item.SortableAddress);
            Assert.Equal("Rack A : 2", item.ContainerInfo);      // racks show the stored position
            venue.ContainerType = DeviceContainerType.Array1D;
            // The same stored position 2 reads as 3 for an array, since arrays count from one.
            Assert.Equal("Rack A : 3", item.ContainerInfo);      // arrays count from one
            venue.ContainerType = DeviceContainerType.Spanning;
            Assert.Equal("Rack A", item.ContainerInfo);
            venue.ContainerId = 0;
            // ContainerId 0 means no container, whatever name and type are still set.
            Assert.Equal(string.Empty, item.ContainerInfo);      // not in a container
        }
    }
}
