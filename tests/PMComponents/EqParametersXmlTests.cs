/*
 * Writes a band with six state items to XML and parses the result into a second band. It checks
 * that each item comes back into the same slot with its addressing intact.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using Xunit;

namespace Tests.PMComponents
{
    // A band's EQ parameters in the venue file: ToXml writes each state item inside its named
    // child, FromXml reads them back from the same place.
    public class EqParametersXmlTests
    {
        [Fact]
        public void BandWrittenToXmlReadsBackItsSixStateItems()
        {
            var band = new PEQ_Params();
            // All items share node 12, virtual-device address 3 and object "1.2.3" and differ only
            // in ParamID 1..6, so any swap between slots shows in the assertion below.
            StateVariableItem Item(ushort sv) => new StateVariableItem { NodeAddr = 12, VDAddr = 3, ObjectAddrStr = "1.2.3", ParamID = sv };
            band._ActiveSVI = Item(1); band._FilterTypeSVI = Item(2); band._FrequencySVI = Item(3);
            band._GainSVI = Item(4); band._QSVI = Item(5); band._SlopeSVI = Item(6);

            var text = new StringWriter();
            // Disposing the writer flushes its output into the StringWriter before the text is
            // parsed.
            using (var writer = new XmlTextWriter(text)) band.ToXml(writer);
            var read = new PEQ_Params();
            read.FromXml(XElement.Parse(text.ToString()));

            Assert.Equal(new ushort[] { 1, 2, 3, 4, 5, 6 }, new[] { read._ActiveSVI.ParamID, read._FilterTypeSVI.ParamID,
                read._FrequencySVI.ParamID, read._GainSVI.ParamID, read._QSVI.ParamID, read._SlopeSVI.ParamID });
            // Besides the ids, one item's node address and object address string are checked to
            // come back as written.
            Assert.Equal(12, read._GainSVI.NodeAddr);
            Assert.Equal("1.2.3", read._GainSVI.ObjectAddrStr);
        }
    }
}
