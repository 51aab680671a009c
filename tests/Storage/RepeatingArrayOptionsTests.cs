/*
 * Writes repeating array options to XML and reads them into a second instance, checking that
 * symmetry, orientation and mixed orientation carry over while AliaseGainAdjustments comes back
 * false. It then reads an older element with separate Aliase flags into the same instance and
 * checks that this combination yields OppositeHand symmetry marked as modified.
 */
using System.Xml.Linq;
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class RepeatingArrayOptionsTests
    {
        [Fact]
        public void ArrayOptionsGoToXmlAndBackAndLegacyFlagsGiveOppositeHand()
        {
            var options = new RepeatingArrayOptions(DroppedArrayType.RepeatingArrayTraditional, 4, RATSymmetry.OppositeHand,
                RepeatingArrayOrientation.GroundStack, true, DistributedSubwooferOrientation.Row, true);
            var read = new RepeatingArrayOptions(DroppedArrayType.RepeatingArrayTraditional, 4);

            // FromXml is given the parent element, as in the legacy case below, where
            // RepeatingArrayOptions sits inside Array.
            read.FromXml(new XElement("Array", options.ToXml()));

            Assert.Equal(RATSymmetry.OppositeHand, read.Symmetry);
            Assert.Equal(RepeatingArrayOrientation.GroundStack, read.RepeatingArrayOrientation);
            Assert.True(read.IsMixedOrientation);
            Assert.False(read.AliaseGainAdjustments);

            var legacy = new XElement("Array", new XElement("RepeatingArrayOptions",
                new XAttribute("AliaseAmplificationOptions", true), new XAttribute("AliaseArrayCircuiting", true),
                new XAttribute("AliaseDelayAdjustments", false), new XAttribute("AliaseGainAdjustments", true),
                new XAttribute("AliseArrayCalibrationSettings", true)));
            read.FromXml(legacy);

            Assert.Equal(RATSymmetry.OppositeHand, read.Symmetry);
            // IsSymmetryModified is what shows the legacy flags were applied, because Symmetry was
            // already OppositeHand after the first read.
            Assert.True(read.IsSymmetryModified);
        }
    }
}
