/*
 * Builds an amplifier node with mocked key and product info, adds it to the shared node collection
 * and to a named rack, then checks the XML the rack writes. The rack's name, ID and house
 * orientation are written as attributes. A Device element carries the node's address, and a single
 * Circuits entry is keyed by that address and holds a RackCircuit element. The shared collection
 * is destroyed in finally.
 */
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Storage.Models;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class RackModelTests
    {
        // Reading a rack back (PMRackModel.FromXml) builds rack templates, whose RackImage is a WPF
        // ImageSource: Mono cannot compile that method, so only the writing half runs here.
        [Fact]
        public void RackGoesToXmlWithItsDevicesAndTheirCircuits()
        {
            NodeCollectionManager.CreateInstance();
            try
            {
                var amp = new TestAmpNode(0x21, false, null, true)
                {
                    Key = new Mock<IVenueElementKey>().Object,
                    ContainerType = DeviceContainerType.Rack,
                    ProductInfo = new Mock<IProductInfo>().Object,
                };
                // The node is placed in the shared collection before it joins the rack.
                NodeCollectionManager.Instance.Add(amp);
                var rack = new PMRackModel("Rack 1", "") { ID = 7, AssociationOrientation = HouseOrientation.Left };
                rack.Add(amp);

                XElement xml = rack.ToXml();

                Assert.Equal("Rack 1", (string)xml.Attribute("Name"));
                Assert.Equal(7, (int)xml.Attribute("ID"));
                Assert.Equal("Left", (string)xml.Attribute("HouseOrientation"));
                // 0x21 is the address given to the node.
                Assert.Equal(0x21, (int)xml.Element("Device").Attribute("Address"));
                XElement circuit = xml.Element("Circuits").Elements("Circuit").Single();
                Assert.Equal(0x21, (int)circuit.Attribute("Key"));
                Assert.NotNull(circuit.Element("RackCircuit"));
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
