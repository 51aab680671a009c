/*
 * Builds the test amplifier through the product factory and wraps it in a device-explorer item
 * whose services are mostly null or mocked. It then checks the item's child entries and how locate
 * behaves.
 */
using System.Linq;
using Caliburn.Micro;
using Foundation.Interfaces;
using Moq;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class PMDeviceExplorerItemTests
    {
        [Fact]
        public void DeviceEntryListsItsVirtualDevicesAndGivesLocateItsChange()
        {
            Node node = ProductDefinitionNode.CreateNode(0x7F01, 5, false, null, false);
            var item = new PMDeviceExplorerItem(node, null, null, new EventAggregator(), null, null, null, null, null, null, null,
                                                new Mock<IDiscoveryManager>().Object, null, new Mock<INodeEvents>().Object);

            // Performance Manager mode (set for good by another test) builds no virtual-device entries.
            var expected = global::Foundation.ApplicationState.IsPerformanceManager ? Enumerable.Empty<VirtualDevice>() : node.VirtualDevices.Cast<VirtualDevice>();
            Assert.NotEmpty(node.VirtualDevices.Cast<VirtualDevice>());
            Assert.Equal(expected, item.Children.Cast<VirtualDeviceExplorerItem>().Select(c => c.Model));
            // The first Locate(true) returns true and the repeat returns false, while the explorer
            // item shows that it is locating.
            Assert.True(node.Locate(true));
            Assert.False(node.Locate(true));
            Assert.True(item.IsLocating);
        }
    }
}
