/*
 * Declares lookups of firmware bundles, either by device class name or by a detected node, picking
 * one version out of a set of bundles, and deleting the firmware updates directory.
 */
using System.Collections.Generic;
using Foundation.Interfaces;

namespace FirmwareUpdate
{
	/// <summary>
	/// The firmware bundles on this machine, by device.
	/// </summary>
	public interface IFirmwareUpdateBundle
	{
		IEnumerable<IBundleInfo> FindDevicesBundles(string className);

		IEnumerable<IBundleInfo> FindDevicesBundles(IDetectedNode node, ISoundwebLondonNode londonNode, out string deviceType, out bool noFlashDirectory);

		IBundleInfo FindVersionOfBundle(string version, IEnumerable<IBundleInfo> bundles);

		void DeleteFirmwareUpdatesDirectory();
	}
}
