using System.IO;
using Foundation.Interfaces;
using Moq;
using RALRAREX.Firmware;
using Xunit;

namespace Tests.Foundation
{
    public class FirmwareTests
    {
        [Fact]
        public void UpdateIsNeededOnlyWhenANewerVersionFolderHoldsTheDevicesImage()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // 1.10.0 is newer than 1.9.0 by number, not by text; 2.0.0 lacks this class's image.
            foreach (string version in new[] { "1.9.0", "1.10.0", "2.0.0" })
                Directory.CreateDirectory(Path.Combine(dir, version));
            File.WriteAllText(Path.Combine(dir, "1.9.0", "App.Bin"), "");
            File.WriteAllText(Path.Combine(dir, "1.10.0", "App.Bin"), "");
            File.WriteAllText(Path.Combine(dir, "2.0.0", "EC4BV.img"), "");
            try
            {
                var firmware = new Firmware { FirmwareDirectory = dir };
                var node = new Mock<IDetectedNode>();
                node.SetupGet(n => n.ClassID).Returns(11);

                Assert.Equal("1.10.0", firmware.NewestVersion(11));
                node.SetupGet(n => n.SoftwareVersion).Returns("1.9.0");
                Assert.True(firmware.NeedsFirmwareUpdate(node.Object, null));
                node.SetupGet(n => n.SoftwareVersion).Returns("1.10.0");
                Assert.False(firmware.NeedsFirmwareUpdate(node.Object, null));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
