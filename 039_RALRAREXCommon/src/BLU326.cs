/*
 * Declares one node class on SoundwebLondonNodeWithDante that serves two product entries, with
 * only pass-through constructors.
 */
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Storage.HiQnet;
using Storage.HiQnet.SoftwareObjects;

namespace RALRAREX.Common
{
	/// <summary>
	/// The attribute's arrays pair up by index, index 0 for BLU-326DA and index 1 for BLU-326; both
	/// use id 310, and index 1 has empty image entries.
	/// </summary>
	[ProductDefinitionNode(new ushort[] { 310, 310, },
		new string[] { "Soundweb London BLU-326DA", "Soundweb London BLU-326" },
		"RALRAREX Audio",
		new string[] { "BLU-326DA", "BLU-326" },
		new string[] {
		"Images.BLU-326Toolbox.png", "",
		},
		new string[] {
		"Images.BLU-326DAVenue.png" , "",
		},
		new string[] {
		"", "",
		},
		new string[] {
		@"RALRAREX.Common.Images.RALRAREX Soundweb London.png" , "",
		})]
	public class BLU326 : SoundwebLondonNodeWithDante,
		Foundation.Interfaces.ISupportBLULinkSyncProperty,
		Foundation.Interfaces.Wiring.IDontWantAudioSubconfigs
	{
		// Forwards all arguments to the base constructor unchanged.
		public BLU326(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r) : base(address, online, messaging, r)
		{
		}

		public BLU326(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
		{
		}
	}
}
