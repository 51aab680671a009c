/*
 * Writes an enabled high-pass filter and a disabled filter into one Filters element and reads both
 * back. It then reads a filter stored under the LACFilterData element name.
 */
using System.Xml.Linq;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.SGF
{
    // The filters an imported system-group array carries are stored through FilterDataSet.
    public class FilterDataSetTests
    {
        [Fact]
        public void FiltersRoundTripAndOlderLACTagIsRead()
        {
            var parent = new XElement("Filters");
            // Arguments in order: enabled, 80, -3.5, 0.7, 24 and "High Pass". The first item read
            // back must compare equal to this one through the == operator.
            var hpf = new FilterDataSet(true, 80, -3.5, 0.7, 24, "High Pass");
            hpf.ToXml(parent);
            new FilterDataSet(false).ToXml(parent);

            var read = FilterDataSet.MakeFromXml(parent);
            Assert.Equal(2, read.Count);
            Assert.True(read[0] == hpf);
            Assert.False(read[1].Enable);

            // The element here is named LACFilterData. MakeFromXml must still return it as one
            // filter, with the Frequency attribute read into Freq.
            var old = XElement.Parse("<Filters><LACFilterData Enable=\"True\" Type=\"Low Shelf\" Frequency=\"200\" Gain=\"2\" Q=\"1\" Slope=\"0\" /></Filters>");
            var fromOld = FilterDataSet.MakeFromXml(old);
            Assert.Single(fromOld);
            Assert.Equal("Low Shelf", fromOld[0].Type);
            Assert.Equal(200, fromOld[0].Freq);
        }
    }
}
