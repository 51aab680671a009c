/*
 * Both tests create the NodeCollectionManager singleton and destroy it in the finally block.
 * NewModel's mocked factory makes every container a GriddedNodeCollection under the given name and
 * key. Amp makes a test amp node with a new key and the product name "Test Amp".
 */
using System.IO;
using System.Xml;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Tests.Storage;
using TELTANEX.VALRIBEX.Storage;
using Venue;
using Venue.Models;
using Xunit;
using DrawingPoint = System.Drawing.Point;

namespace Tests.PMVenue
{
    // The venue model (036 Venue.Models.VenueModel) over the node collection manager: where each
    // device and collection sits, its venue file entry, and removing with the undo snapshot.
    public class VenueModelTests
    {
        internal static VenueModel NewModel()
        {
            var factory = new Mock<INodeCollectionFactory>();
            factory.Setup(f => f.Create(It.IsAny<DeviceContainerType>(), It.IsAny<string>(), It.IsAny<IVenueElementKey>(), It.IsAny<bool>()))
                   .Returns<DeviceContainerType, string, IVenueElementKey, bool>((t, name, key, r) => new GriddedNodeCollection(name, key));
            return new VenueModel(factory.Object, VenueElementKeyFactory.Instance);
        }

        internal static Node Amp(ushort address)
        {
            return new TestAmpNode(address, false, null, true)
            {
                Key = VenueElementKeyFactory.Instance.MakeNewKey(VenueElementKeyType.Node),
                ProductInfo = Mock.Of<IProductInfo>(p => p.ProductName == "Test Amp"),
            };
        }

        [Fact]
        public void TheVenueEntryPutsEveryItemBackInItsContainerAndPlace()
        {
            NodeCollectionManager.CreateInstance();
            try
            {
                // One amp is put in the rack and one loose on the root at (30, 40). The model is
                // written to XML, both amps are moved, and reading the XML back must undo the
                // moves.
                var model = NewModel();
                var rack = model.CreateAndAdd(DeviceContainerType.PMRack, name: "Rack 1");
                Node inRack = Amp(0x21), loose = Amp(0x22);
                model.InsertDevice(inRack, rack.Key, new DrawingPoint(0, 0));
                model.InsertDevice(loose, null, new DrawingPoint(30, 40));
                var text = new StringWriter();
                using (var w = new XmlTextWriter(text)) ((IStreamXml)model).ToXml(w);

                model.MoveToContainer(loose.Key, rack.Key, new DrawingPoint(0, 0));
                NodeCollectionManager.Instance.RootNodeCollection.Collection.Add(inRack); // as the file reader leaves a grouped device
                using (var r = new XmlTextReader(new StringReader(text.ToString()))) { r.MoveToContent(); model.FromXml(r); }

                Assert.Same(rack, inRack.Parent);
                Assert.Same(NodeCollectionManager.Instance.Root, loose.Parent);
                // The root holds the rack and the loose amp in that order. The rack's device is
                // not duplicated at the root.
                Assert.Equal(new object[] { rack, loose }, NodeCollectionManager.Instance.RootNodeCollection.Collection);
                Assert.Equal(new System.Windows.Point(30, 40), loose.LocationHint);
                Assert.Equal(new[] { inRack }, ((GriddedNodeCollection)rack).AllNodes);
                // Three fresh addresses for "Test Amp" start at 1; the two amps at 0x21 and 0x22
                // lie beyond them.
                Assert.Equal(new ushort[] { 1, 2, 3 }, model.GetNewNodeAddresses("Test Amp", 3));
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }

        [Fact]
        public void RemovingACollectionTakesItsDevicesAndItsSnapshotBringsItBackUnderItsKey()
        {
            NodeCollectionManager.CreateInstance();
            try
            {
                var model = NewModel();
                var rack = model.CreateAndAdd(DeviceContainerType.PMRack, name: "Rack 1");
                rack.LocationHint = new System.Windows.Point(100, 50);
                model.InsertDevice(Amp(0x21), rack.Key);
                // The snapshot is taken before removal, while the rack still holds its device and
                // location.
                var memento = new CollectionMemento(rack);

                model.Remove(rack.Key);
                Assert.Null(model.Find(rack.Key));
                // Removing the rack also removes its device from the venue, leaving no nodes.
                Assert.Equal(0, NodeCollectionManager.Instance.VenueNodeCount);

                // Initialize gives the snapshot the model to restore into; GetState then rebuilds
                // the rack.
                memento.Initialize(model);
                var back = (INodeCollection)memento.GetState();
                Assert.Same(back, model.Find(rack.Key));
                Assert.Equal("Rack 1", back.Name);
                Assert.Equal(new System.Windows.Point(100, 50), back.LocationHint);
                Assert.Single(memento);
                // Changing a key to itself reports no change.
                Assert.False(model.ChangeElementKey(back.Key, back.Key));
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
