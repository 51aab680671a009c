/*
 * Needs the NodeCollectionManager singleton, created first and destroyed in the finally block. The
 * venue model, with its gridded-collection factory, and the test amp come from VenueModelTests.
 * The two devices are made ahead by ParallelCreateDevices and handed to AddProducts, which places
 * them in the rack.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using Moq;
using TELTANEX.VALRIBEX.Storage;
using Venue.ViewModels;
using Xunit;

namespace Tests.PMVenue
{
    // Building a rack on the venue: products added to a rack's view model (036 RackViewModel over
    // 048 CollectionViewModel) become devices of its model, a row each, with a view model and a row.
    public class RackViewModelTests
    {
        [Fact]
        public void ProductsAddedToARackBecomeItsDevicesARowEachWhileTheyAreRackProducts()
        {
            NodeCollectionManager.CreateInstance();
            try
            {
                var model = VenueModelTests.NewModel();
                var rack = new RackModel("Rack 1", VenueElementKeyFactory.Instance.MakeNewKey(VenueElementKeyType.Node));
                model.Add(rack);
                var views = new Mock<IVenueViewModelFactory>();
                // Each created view object reports the item and key it was made for, so the rack's
                // Items can be counted.
                views.Setup(f => f.Create(It.IsAny<IVenueItem>(), It.IsAny<ISurface>()))
                     .Returns<IVenueItem, ISurface>((m, s) => Mock.Of<IVenueObject>(o => o.Model == m && o.Key == m.Key));
                var vm = new VRackViewModel(rack, null, model, views.Object, null, null, null, null, null, null, null, null, null, null, null, null);
                var amp = Mock.Of<IProductInfo>(p => p.ProductName == "Test Amp" && p.ContainerType == DeviceContainerType.Rack);
                var made = new ParallelCreateDevices();
                // Two test amps, addresses 0x31 and 0x32, are made by VenueModelTests.Amp.
                made.Start(new List<DeviceToCreate> { new DeviceToCreate { productName = "Test Amp", id = 0x31 }, new DeviceToCreate { productName = "Test Amp", id = 0x32 } },
                           d => VenueModelTests.Amp(d.id), 1, 1);
                // The creation run is completed before the rack consumes its devices.
                made.Complete();
                IDeviceCreationSettings settings = null;

                // A product meant for a PMArray container is refused by a rack.
                Assert.False(vm.CanAdd(Mock.Of<IProductInfo>(p => p.ContainerType == DeviceContainerType.PMArray)));
                // A quantity of 2 adds both prepared devices; the settings reference starts null.
                Assert.True(vm.AddProducts(new QuantityItem<IProductInfo>(amp) { Quantity = 2 }, false, ref settings, new System.Drawing.Point(0, 0), made));

                Assert.Equal(new ushort[] { 0x31, 0x32 }, rack.AllNodes.Select(n => n.Address).OrderBy(a => a));
                // Both devices go into row 0, and each gives the rack a view model and a row of
                // one height unit.
                Assert.Equal(2, rack.GetRowCount(0));
                Assert.Equal(2, vm.Items.Count);
                Assert.Equal(new[] { 1, 1 }, vm.Rows.Select(r => r.HeightUnits));
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
