using System.Windows;
using System.Xml.Linq;
using Foundation.Interfaces;
using Moq;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class PMArrayModelTests
    {
        [Fact]
        public void ArrayGoesToXmlAndBackAndKeepsAtLeastOneSlotAColumn()
        {
            NodeCollectionManager.DestroyInstance(); // a venue of its own, without other tests' devices
            NodeCollectionManager.CreateInstance();
            try
            {
                var box = new TestAmpNode(0x30, false, null, true)
                {
                    Key = new Mock<IVenueElementKey>().Object,
                    LocationHint = new Point(1, 0),
                };
                NodeCollectionManager.Instance.Add(box);
                // The name picks the rack side: "L" without "C" or "R" is the left.
                var array = new PMArrayModel("Left Array") { ID = 3 };
                array.Add(box);
                // Flown arrays count boxes from the bottom, also for code holding the array as a CGNC.
                Assert.True(((CircuitableGriddedNodeCollection)array).InvertYAxis);

                XElement xml = array.ToXml();
                Assert.Equal(StackableSpeakerContainer.XML_LABEL, (string)xml.Attribute("Type"));
                var back = new PMArrayModel("x");
                back.FromXml(xml);

                Assert.Equal("Left Array", back.Name);
                Assert.Equal(HouseOrientation.Left, back.AssociatedRackOrientation);
                Assert.Same(box, back.GetItemAtPosition(1, 0));

                back.ResizeColumn(1, 0);
                Assert.Equal(1, back.GetRowCount(1));
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
