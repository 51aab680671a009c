namespace FirmwareUpdate
{
	/// <summary>
	/// What an S-record line asks of the device.
	/// </summary>
	public enum eCmd
	{
		WRITEHEX,
		WRITEBIN,
		WAIT,
		FINISHED,
	}
}
