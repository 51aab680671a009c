using System.Linq;
using System.Text.RegularExpressions;
using Features;
using HiQnetServerMonitor;
using Xunit;

namespace Tests.GetHardwareCode
{
    public class FeatureTests
    {
        [Fact]
        public void HardwareCodeIsTheFirstCardsMacEncoded()
        {
            string mac = Feature.DecodeCode(Feature.GetHardwareCode());

            Assert.Matches(new Regex("^([0-9A-F]{2}:){5}[0-9A-F]{2}$"), mac);
            var nics = NetworkAdapterHelper.EnumerateNICS(true);
            Assert.Equal(nics.Count > 0 ? nics[0].MACAddress : "00:01:02:03:04:FF", mac);
        }

        [Fact]
        public void NoFeatureIsValidWithoutALicenceFile()
        {
            Assert.False(Feature.Valid(Feature.CONFIG_WRITER));
        }
    }
}
