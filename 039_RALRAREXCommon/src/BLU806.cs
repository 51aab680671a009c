/*
 * Declares one node class on SoundwebLondonNodeWithDante, with ISupportBLULinkSyncProperty,
 * covering both the BLU-806DA and BLU-806 entries through pass-through constructors. The
 * attribute's arrays pair up by index, both entries at id 309, with empty image entries for index
 * 1.
 */
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Storage.HiQnet;
using Storage.HiQnet.SoftwareObjects;

namespace RALRAREX.Common
{
	/// <summary>
	/// BLU-806DA 8 in by 8 out Dante I/O,
	/// BLU-806() 8 in by 12 out Analog I/O
	/// </summary>
	[ProductDefinitionNode(new ushort[] { 309, 309, },
		new string[] { "Soundweb London BLU-806DA", "Soundweb London BLU-806" },
		"RALRAREX Audio",
		new string[] { "BLU-806DA", "BLU-806" },
		new string[] {
		"Images.BLU-806Toolbox.png", "",
		},
		new string[] {
		"Images.BLU-806DAVenue.png" , "",
		},
		new string[] {
		"", "",
		},
		new string[] {
		@"RALRAREX.Common.Images.RALRAREX Soundweb London.png" , "",
		})]
	public class BLU806 : SoundwebLondonNodeWithDante, ISupportBLULinkSyncProperty
	{
		// Forwards every argument, including the XML reader, unchanged to the base constructor.
		public BLU806(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r) : base(address, online, messaging, r)
		{
		}

		// Same pass-through, with the startup flag in place of the reader.
		public BLU806(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
		{
		}
	}
}
