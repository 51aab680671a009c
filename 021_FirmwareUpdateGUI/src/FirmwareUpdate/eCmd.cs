namespace FirmwareUpdate
{
	/// <summary>
	/// What an S-record line, or a bundle's ERASE step, asks of the device.
	/// </summary>
	public enum eCmd
	{
		WRITEHEX,
		WRITEBIN,
		WAIT,
		FINISHED,
		ERASE,
	}
}
