/*
 * Plain settings holder for one firmware bundle. The constructor starts with an empty file list
 * and command table and sets requiresReboot to the string "false". parsedFiles stays null, and the
 * numbers and flags keep their defaults until set.
 */
using System.Collections;
using Foundation.Interfaces;
using FirmwareUpdateGUI.Enums;

namespace FirmwareUpdate.Models
{
	public class BundleInfo : IBundleInfo
	{
		public BundleInfo()
		{
			fileNames = new ArrayList();
			hiQnetCommands = new Hashtable();
			requiresReboot = "false";
		}

		public string version { get; set; }
		public ArrayList fileNames { get; set; }
		public Hashtable hiQnetCommands { get; set; }
		public Hashtable parsedFiles { get; set; }
		public int maxPacketSize { get; set; }
		public int abortTime { get; set; }
		public string requiresReboot { get; set; }
		public bool useHiQnet { get; set; }
		public bool useFTP { get; set; }
		public bool useCRP { get; set; }
		public string releaseNotes { get; set; }
		public ReleaseNoteType releaseNotesType { get; set; }
	}
}
