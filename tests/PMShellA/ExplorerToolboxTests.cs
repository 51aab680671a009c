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

            rack.Children.Add(Item(device.Object));
            rack.Children.Add(Item(device.Object));
            Assert.Equal("Rack-2 devices", rack.Address);
            Assert.Equal("4 Left", rack.ContainerInfo);

            var raised = new List<string>();
            ((INotifyPropertyChanged)rack).PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            rack.Handle(new ExplorerItemDeviceStateChangedMessage { Key = new Mock<IVenueElementKey>().Object });
            Assert.Empty(raised);
        }
    }
}
