namespace FirmwareUpdate
{
	/// <summary>
	/// One step of a bundle's flash sequence; WRITEBZFILE writes the bundle file named in data,
	/// ERASE erases the flash at the hex address in data.
	/// </summary>
	public class FlashCommand
	{
		public enum FlashCommands
		{
			WRITEBZFILE,
			ERASE,
		}

		public FlashCommands command { get; set; }

		public string data { get; set; }

		public int sequence { get; set; }
	}
}
