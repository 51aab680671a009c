using System.Xml;
using Storage.HiQnet;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;
using Storage.HiQnet.SoftwareObjects;
using Foundation.Interfaces;
using Foundation.Interfaces.Wiring;

namespace RALRAREX.Common
{
	/// <summary>
	/// BYO version of soundweb london vers of BLU16
	/// BLU-16 crest/control card with 16 channel software only license.
	/// </summary>
	[ProductDefinitionNode(11,
		"Soundweb London BLU-16",
		"RALRAREX Audio",
		"BLU-16",
		"Images.BLU-16 Toolbox.png",
		"Images.BLU-16 Venue View Image.png",
		"",
		@"RALRAREX.Common.Images.RALRAREX Soundweb London.png")]
	public class BLU16 : SoundwebLondonNode
	{
		/// <summary>
		/// Restores from saved design XML in r; every argument goes unchanged to
		/// SoundwebLondonNode.
		/// </summary>
		public BLU16(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r) : base(address, online, messaging, r)
		{
		}

		/// <summary>
		/// Creates a fresh device; startup is only forwarded to the base.
		/// </summary>
		public BLU16(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
		{
		}
	}
}
