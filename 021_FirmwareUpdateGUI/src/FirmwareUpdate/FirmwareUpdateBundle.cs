using System.Collections.Generic;
using System.IO;
using System.Linq;
using Foundation.Interfaces;

namespace FirmwareUpdate
{
	/// <summary>
	/// The firmware bundles kept in the firmware updates directory. Reading bundles from disk is
	/// not written yet (the bundle file format is not known here), so no device has bundles.
	/// </summary>
	public class FirmwareUpdateBundle : IFirmwareUpdateBundle
	{
		private static readonly FirmwareUpdateBundle _instance = new FirmwareUpdateBundle();

		public static FirmwareUpdateBundle FirmwareUpdate
		{
			get { return _instance; }
		}

		public string FirmwareUpdatesDirectory
		{
			get { return Path.Combine(Path.GetTempPath(), "FirmwareUpdates"); }
		}

		public IEnumerable<IBundleInfo> FindDevicesBundles(string className)
		{
			return Enumerable.Empty<IBundleInfo>();
		}

		public IEnumerable<IBundleInfo> FindDevicesBundles(IDetectedNode node, ISoundwebLondonNode londonNode, out string deviceType, out bool noFlashDirectory)
		{
			deviceType = node.ClassName;
			noFlashDirectory = !Directory.Exists(FirmwareUpdatesDirectory);
			return FindDevicesBundles(node.ClassName);
		}

		/// <summary>
		/// The bundle of the given version, or null.
		/// </summary>
		public IBundleInfo FindVersionOfBundle(string version, IEnumerable<IBundleInfo> bundles)
		{
			return bundles == null ? null : bundles.FirstOrDefault(x => x.version == version);
		}

		public void DeleteFirmwareUpdatesDirectory()
		{
			if (Directory.Exists(FirmwareUpdatesDirectory))
			{
				Directory.Delete(FirmwareUpdatesDirectory, true);
			}
		}
	}
}
