/*
 * Tests the licence feature checks against the machine's hardware code. The code decodes to the
 * first enumerated network card's MAC address, or a fixed fallback when no card is found. No
 * feature is valid without a licence file, and a file encoded with a key taken from the hardware
 * code alone is still refused.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Features;
using HiQnetServerMonitor;
using System.Windows.Forms;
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

        // A licence file encoded with a key derived from the hardware code alone is refused.
        [Fact]
        public void ALicenceFileKeyedOnTheHardwareCodeIsRefused()
        {
            string code = Feature.DecodeCode(Feature.GetHardwareCode());
            // The key is the lowercase hex SHA-256 of the decoded code; it is passed, with the
            // feature XML, to the class's private encoder through reflection.
            string key = string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(code)).Select(b => b.ToString("x2")));
            string text = "<Features><Feature ID=\"" + Feature.CONFIG_WRITER + "\"/></Features>";
            var encode = typeof(Feature).GetMethod("EncodeLicenseFile", BindingFlags.NonPublic | BindingFlags.Static);
            string file = Path.Combine(Directory.GetParent(Application.CommonAppDataPath).FullName, "licensefile.alic");
            File.WriteAllText(file, (string)encode.Invoke(null, new object[] { text, key }));
            // Clears the cached loaded flag so the next Valid call reads the file just written.
            typeof(Feature).GetField("_loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            try
            {
                Assert.False(Feature.Valid(Feature.CONFIG_WRITER));
            }
            finally
            {
                // The file sits in the shared application data folder, so it is removed even when
                // the assert fails.
                File.Delete(file);
            }
        }
    }
}
