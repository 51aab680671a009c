using Foundation.Interfaces;

namespace ControlPanels
{
	/// <summary>
	/// The service that reads and writes device files; IDeviceFileHandler asks for no members.
	/// </summary>
	public class DeviceFileHandler : IDeviceFileHandler
	{
	}
}
