using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FirmwareUpdate.Models;
using FirmwareUpdateGUI.Enums;
using Foundation.Interfaces;

namespace FirmwareUpdate
{
	/// <summary>
	/// The firmware bundles kept in the firmware updates directory: one folder per bundle, its
	/// name ending in '$', holding bundle.xml and the files it names. A file's path thus has the
	/// device file name right after "$" and the directory separator, as IBundleInfo.fileNames
	/// expects.
	/// </summary>
	public class FirmwareUpdateBundle : IFirmwareUpdateBundle
	{
		private static readonly FirmwareUpdateBundle _instance = new FirmwareUpdateBundle();

		public static FirmwareUpdateBundle FirmwareUpdate
		{
			get { return _instance; }
		}

		public string FirmwareUpdatesDirectory
		{
			get { return Path.Combine(Path.GetTempPath(), "FirmwareUpdates"); }
		}

		/// <summary>
		/// The bundles whose bundle.xml lists the class in a className element. The root element,
		/// bundle, carries version, maxPacketSize, abortTime, requiresReboot, useHiQnet, useFTP and
		/// useCRP as attributes; file elements name the bundle's files; flashCommand elements give
		/// sequence, command (a FlashCommand.FlashCommands name) and data; an optional releaseNotes
		/// element holds the notes, its type attribute a ReleaseNoteType name.
		/// </summary>
		public IEnumerable<IBundleInfo> FindDevicesBundles(string className)
		{
			var bundles = new List<IBundleInfo>();
			if (!Directory.Exists(FirmwareUpdatesDirectory))
			{
				return bundles;
			}
			foreach (string dir in Directory.GetDirectories(FirmwareUpdatesDirectory, "*$"))
			{
				string file = Path.Combine(dir, "bundle.xml");
				if (!File.Exists(file))
				{
					continue;
				}
				XElement xml = XElement.Load(file);
				if (!xml.Elements("className").Any(x => x.Value == className))
				{
					continue;
				}
				var bundle = new BundleInfo
				{
					version = (string)xml.Attribute("version"),
					maxPacketSize = (int)xml.Attribute("maxPacketSize"),
					abortTime = (int?)xml.Attribute("abortTime") ?? 30,
					requiresReboot = (string)xml.Attribute("requiresReboot") ?? "false",
					useHiQnet = (bool?)xml.Attribute("useHiQnet") ?? false,
					useFTP = (bool?)xml.Attribute("useFTP") ?? false,
					useCRP = (bool?)xml.Attribute("useCRP") ?? false,
				};
				foreach (XElement name in xml.Elements("file"))
				{
					bundle.fileNames.Add(Path.Combine(dir, name.Value));
				}
				foreach (XElement command in xml.Elements("flashCommand"))
				{
					var flash = new FlashCommand
					{
						sequence = (int)command.Attribute("sequence"),
						command = (FlashCommand.FlashCommands)Enum.Parse(typeof(FlashCommand.FlashCommands), (string)command.Attribute("command")),
						data = (string)command.Attribute("data"),
					};
					bundle.hiQnetCommands[flash.sequence.ToString()] = flash;
				}
				XElement notes = xml.Element("releaseNotes");
				if (notes != null)
				{
					bundle.releaseNotesType = (ReleaseNoteType)Enum.Parse(typeof(ReleaseNoteType), (string)notes.Attribute("type") ?? "FILE");
					bundle.releaseNotes = notes.Value;
				}
				bundles.Add(bundle);
			}
			return bundles;
		}

		public IEnumerable<IBundleInfo> FindDevicesBundles(IDetectedNode node, ISoundwebLondonNode londonNode, out string deviceType, out bool noFlashDirectory)
		{
			deviceType = node.ClassName;
			noFlashDirectory = !Directory.Exists(FirmwareUpdatesDirectory);
			return FindDevicesBundles(node.ClassName);
		}

		/// <summary>
		/// The bundle of the given version, or null.
		/// </summary>
		public IBundleInfo FindVersionOfBundle(string version, IEnumerable<IBundleInfo> bundles)
		{
			return bundles == null ? null : bundles.FirstOrDefault(x => x.version == version);
		}

		public void DeleteFirmwareUpdatesDirectory()
		{
			if (Directory.Exists(FirmwareUpdatesDirectory))
			{
				Directory.Delete(FirmwareUpdatesDirectory, true);
			}
		}
	}
}
