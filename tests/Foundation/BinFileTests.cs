/*
 * Checks that a firmware package entry derives its transfer file name and matching site command
 * from its class ID and package type. In the two application rows, changing only the class ID
 * changes the file name while the command stays the same.
 */
using RALRAREX.Firmware;
using Xunit;

namespace Tests.Foundation
{
    public class BinFileTests
    {
        [Theory]
        [InlineData(317, PackageType.PROGRAM_ID_APPLICATION, "EC4BV.img", "SITE UPAPP")]
        [InlineData(11, PackageType.PROGRAM_ID_APPLICATION, "App.Bin", "SITE UPAPP")]
        [InlineData(11, PackageType.PROGRAM_ID_SECONDARY_BOOT, "Boot.Bin", "SITE UPBOOT")]
        [InlineData(11, PackageType.PROGRAM_ID_COBRANET_96K_REVJ, "Cobranet.Bin", "SITE UPCOBRANET")]
        [InlineData(11, PackageType.PROGRAM_ID_AVBX_UBOOT_ENV, "AVBXENV.Bin", "SITE UPAVBXENV")]
        public void GivesFileNameAndSiteCommandForPackageType(ushort classID, PackageType type, string file, string command)
        {
            var bin = new BinFile(classID, type);

            Assert.Equal(file, bin.FTPName);
            Assert.Equal(command, bin.SiteCommand);
        }
    }
}
