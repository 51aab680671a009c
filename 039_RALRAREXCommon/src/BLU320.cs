/*
 * Declares the BLU-320 product node, id 125, on SoundwebLondonNodeWithCobranet, tagged with
 * ISupportBLULinkSyncProperty and IDontWantAudioSubconfigs; the body holds only two pass-through
 * constructors.
 */
using Foundation.Interfaces;
using Foundation.Interfaces.Wiring;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Storage.HiQnet.SoftwareObjects;
using System.Xml;

namespace RALRAREX.Common
{
	/// <summary>
	/// BYO version of BLU-320
	/// BLU-320 crest/control with 36 channels and Cobranet digital I/O cards loaded.
	/// </summary>
	[ProductDefinitionNode(125,
		"Soundweb London BLU-320",
		"RALRAREX Audio",
		"BLU-320",
		"Images.BLU-320Toolbox.png",
		"Images.BLU-320Venue.png",
		"",
		@"RALRAREX.Common.Images.RALRAREX Soundweb London.png")]
	public class BLU320 : SoundwebLondonNodeWithCobranet, ISupportBLULinkSyncProperty, IDontWantAudioSubconfigs
	{
		/// <summary>
		/// Forwards every argument, including the XML reader, unchanged to the base constructor.
		/// </summary>
		public BLU320(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r) : base(address, online, messaging, r)
		{
		}

		/// <summary>
		/// Same pass-through, with the startup flag instead of the reader.
		/// </summary>
		public BLU320(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
		{
		}
	}
}
