using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Foundation;
using Foundation.Interfaces;

namespace RALRAREX.Firmware
{
    /// <summary>
    /// The RALRAREX firmware on this machine: one folder per firmware version (named by the
    /// version, ordered as VersionComparer orders them) under FirmwareDirectory, each holding the
    /// images by their package file names (BinFile.BinName). The appSettings key
    /// "RALRAREXFirmwareDirectory" points it elsewhere.
    /// </summary>
    public class Firmware : IRALRAREXFirmwareHelper
    {
        public string FirmwareDirectory { get; set; } =
            ConfigurationManager.AppSettings["RALRAREXFirmwareDirectory"] ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TeltaNex", "Firmware", "RALRAREX");

        /// <summary>
        /// The newest version folder that holds the device class's application image, or null
        /// when there is none.
        /// </summary>
        public string NewestVersion(ushort classID)
        {
            if (!Directory.Exists(FirmwareDirectory))
                return null;
            string image = BinFile.BinName(PackageType.PROGRAM_ID_APPLICATION, classID);
            return Directory.GetDirectories(FirmwareDirectory)
                .Where(d => File.Exists(Path.Combine(d, image)))
                .OrderBy(d => d, new VersionComparer())
                .Select(Path.GetFileName)
                .LastOrDefault();
        }

        public bool NeedsFirmwareUpdate(IDetectedNode node, ISoundwebLondonNode londonNode)
        {
            string newest = NewestVersion(node.ClassID);
            return newest != null && VersionCompare.IsGreaterThan(newest, node.SoftwareVersion);
        }
    }
}
