namespace FirmwareUpdate
{
	/// <summary>
	/// A command parsed from an S-record file: a write of Data at Address, a wait, or the end.
	/// </summary>
	public class HQFlashCommand
	{
		public eCmd Cmd { get; set; }

		public uint Address { get; set; }

		public byte[] Data { get; set; }
	}
}
