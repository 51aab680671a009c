/*
 * Pairs a device address and the bundle to write with three callbacks for progress, abort and
 * completion. The constructor sets all of them, and the private setters keep them fixed after
 * that.
 */
using Foundation.Interfaces;

namespace FirmwareUpdate
{
	/// <summary>
	/// PercentComplete is a ushort, so progress is reported in whole percent only.
	/// </summary>
	public delegate void StatusUpdateHandler(ushort DeviceAddress, ushort PercentComplete);
	public delegate void AbortUpdateHandler(ushort DeviceAddress, string Reason);
	public delegate void CompleteUpdateHandler(ushort DeviceAddress);

	/// <summary>
	/// One device queued on the FWController with the bundle to write and where to report.
	/// </summary>
	public class NodeFirmwareUpdate
	{
		public NodeFirmwareUpdate(ushort nodeAddress, StatusUpdateHandler status, AbortUpdateHandler abort, CompleteUpdateHandler complete, IBundleInfo bundle)
		{
			NodeAddress = nodeAddress;
			Status = status;
			Abort = abort;
			Complete = complete;
			this.bundle = bundle;
		}

		public ushort NodeAddress { get; private set; }

		public IBundleInfo bundle { get; private set; }

		public StatusUpdateHandler Status { get; private set; }

		public AbortUpdateHandler Abort { get; private set; }

		public CompleteUpdateHandler Complete { get; private set; }
	}
}
