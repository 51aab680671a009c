using System.Collections;

namespace Foundation.Interfaces
{
	/// <summary>
	/// One firmware bundle: its version, files and the flash commands that write them.
	/// </summary>
	public interface IBundleInfo
	{
		string version { get; }

		/// <summary>
		/// Bundle file paths; the device file name follows the '$' and one more character.
		/// </summary>
		ArrayList fileNames { get; }

		/// <summary>
		/// FlashCommand items keyed by their sequence number as a string.
		/// </summary>
		Hashtable hiQnetCommands { get; }

		/// <summary>
		/// The parsed S-record commands (ArrayList of HQFlashCommand) keyed by bundle file path.
		/// </summary>
		Hashtable parsedFiles { get; set; }

		int maxPacketSize { get; set; }

		/// <summary>
		/// Seconds without a status from the device before its update is aborted.
		/// </summary>
		int abortTime { get; }

		string requiresReboot { get; }

		bool useHiQnet { get; }

		bool useFTP { get; }

		bool useCRP { get; }
	}
}
