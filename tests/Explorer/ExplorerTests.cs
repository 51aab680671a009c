/*
 * Wires up the explorer through its Ninject module with mocked services, checks how discovered
 * devices find their parent container, and resolves the explorer side from the shared composition
 * root. In the first test a discovered rack is added to the store, then devices are created whose
 * venue data names that rack. The parent lookup uses both the container name and the container
 * type from the venue data, so the same name under another type leaves the device without a
 * parent. The second test destroys the process-wide root afterwards so later tests build a fresh
 * one.
 */
using Caliburn.Micro;
using Explorer.Tools;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Ninject;
using PMShell;
using Xunit;

namespace Tests.Explorer
{
    public class ExplorerTests
    {
        private static IDetectedNode Node(ushort address, string container, DeviceContainerType type)
        {
            // Each mock device is in the Locating state, which the test expects to appear as a
            // flashing item.
            var node = new Mock<IDetectedNode>();
            node.Setup(n => n.NodeAddress).Returns(address);
            node.Setup(n => n.Name).Returns("Amp " + address);
            node.Setup(n => n.DeviceState).Returns(enDeviceState.Locating);
            node.Setup(n => n.VenueData).Returns(new VenueData { ContainerName = container, ContainerType = type });
            return node.Object;
        }

        [Fact]
        public void ADiscoveredDeviceNestsUnderTheDiscoveredContainerOfItsNameAndType()
        {
            var ncm = new Mock<INodeAggregator>();
            // Only address 5 is reported locked, so only the device built from Node(5, ...) is
            // expected to show as locked.
            ncm.Setup(n => n.IsDeviceLocked(5)).Returns(true);
            using (var kernel = new StandardKernel(new PMExplorerModule()))
            {
                kernel.Bind<INodeAggregator>().ToConstant(ncm.Object);
                kernel.Bind<IEventAggregator>().ToConstant(Mock.Of<IEventAggregator>());
                kernel.Bind<IVenueElementKeyFactory>().ToConstant(Mock.Of<IVenueElementKeyFactory>());
                kernel.Bind<IDiscoveryManager>().ToConstant(Mock.Of<IDiscoveryManager>());
                kernel.Bind<IPMNodeCollectionManager>().ToConstant(Mock.Of<IPMNodeCollectionManager>());

                // The store is resolved through its interface and cast; the next assert checks
                // that the module binds the discovered-device count notifier to this same
                // instance.
                var store = (ExplorerStore)kernel.Get<ITreeItemStore>();
                Assert.Same(store, kernel.Get<INotifyOfDiscoveredDeviceCount>());
                var explorer = kernel.Get<IExplorer>();
                var factory = kernel.Get<IDiscoveredExplorerItemFactory>();

                var rack = factory.CreateDiscoveredContainerExplorerItem(new VenueData { ContainerName = "Rack A", ContainerType = DeviceContainerType.PMRack });
                store.DiscoveredItems.Add(rack);
                Assert.Same(rack, explorer.FindDiscoveredByName("Rack A", typeof(DiscoveredRackExplorerItem)));

                var device = (ExplorerItemViewModel<IVenueElementKey, IDiscoveredDeviceModel>)factory.CreateDiscoveredDeviceExplorerItem(Node(5, "Rack A", DeviceContainerType.PMRack), null);
                Assert.Same(rack, device.Parent);
                Assert.True(device.IsFlashing);
                Assert.True(device.IsLocked);

                // An array of that name is looked for, so the rack does not take the device.
                Assert.Null(factory.CreateDiscoveredDeviceExplorerItem(Node(6, "Rack A", DeviceContainerType.PMArray), null).Parent);
            }
        }

        [Fact]
        public void TheCompositionRootResolvesTheExplorerSideWithoutWpf()
        {
            var root = PMCompositionRoot.Instance;
            try
            {
                var explorer = root.Resolve(typeof(IExplorer));
                Assert.IsType<ExplorerViewModel>(explorer);
                Assert.Same(explorer, root.Resolve(typeof(IExplorer)));
                Assert.Same(root.Resolve(typeof(ITreeItemStore)), root.Resolve(typeof(INotifyOfVenueDeviceCount)));
                Assert.NotNull(root.Resolve(typeof(IExplorerItemLookup)));
                Assert.NotNull(root.Resolve(typeof(global::Utilities.Collections.DiscoveredVenueExplorerMediator)));
                var presets = (IPresetExplorerItemFactory)root.Resolve(typeof(IPresetExplorerItemFactory));
                Assert.NotNull(presets.RootKey);
                Assert.Same(root.Resolve(typeof(IStateMachine)), root.Resolve(typeof(IStateMachine)));
            }
            finally
            {
                // Runs even when an assert fails, so a half-built singleton does not leak into
                // later tests.
                PMCompositionRoot.DestroyInstance();
            }
        }
    }
}
