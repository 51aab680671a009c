/*
 * Checks the per-slot filter defaults. Slot 4 with the last argument true becomes a linked high
 * shelf at 20 kHz, and slot 1 with it false becomes a PEQ at 3 kHz; the enable flag and gain set
 * earlier are cleared in both cases.
 */
using LACUtilities;
using Xunit;

namespace Tests.LACModel
{
    public class FilterUtilityTests
    {
        [Fact]
        public void DefaultsGiveTheHighShelfItsOwnSlopeAndTheSrxItsTopFrequency()
        {
            var band = new filter { enable = true, gain = 5 };
            FilterUtility.ResetToDefault(4, ref band, true);
            Assert.Equal(new filter { type = "HPSh2", freq = 20000, q = 4, slope = 4, bLink = true, bLinkGain = true }, band);

            FilterUtility.ResetToDefault(1, ref band, false);
            Assert.Equal(new filter { type = "PEQ", freq = 3000, q = 4, slope = 6 }, band);
        }
    }
}
