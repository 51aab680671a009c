namespace FirmwareUpdate
{
	/// <summary>
	/// One step of a bundle's flash sequence; WRITEBZFILE writes the bundle file named in data.
	/// </summary>
	public class FlashCommand
	{
		public enum FlashCommands
		{
			WRITEBZFILE,
		}

		public FlashCommands command { get; set; }

		public string data { get; set; }

		public int sequence { get; set; }
	}
}
