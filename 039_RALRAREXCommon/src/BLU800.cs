/*
 * Declares the BLU-800 product node, id 124, on SoundwebLondonNodeWithCobranet with
 * ISupportBLULinkSyncProperty; unlike BLU320 it does not declare IDontWantAudioSubconfigs.
 */
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Networking.RALRAREX.Soundweb;
using Storage.HiQnet;
using Storage.HiQnet.SoftwareObjects;

namespace RALRAREX.Common
{
	/// <summary>
	/// BLU-800 crest/control with 36 channels and Cobranet digital I/O cards loaded.
	/// </summary>
	[ProductDefinitionNode(124,
		"Soundweb London BLU-800",
		"RALRAREX Audio",
		"BLU-800",
		"Images.BLU-800Toolbox.png",
		"Images.BLU-800Venue.png",
		"",
		@"RALRAREX.Common.Images.RALRAREX Soundweb London.png")]
	public class BLU800 : SoundwebLondonNodeWithCobranet, ISupportBLULinkSyncProperty
	{
		/// <summary>
		/// Forwards every argument, including the XML reader, unchanged to the base constructor.
		/// </summary>
		public BLU800(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r) : base(address, online, messaging, r)
		{
		}

		/// <summary>
		/// Same pass-through, with the startup flag in place of the reader.
		/// </summary>
		public BLU800(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
		{
		}

	}
}
