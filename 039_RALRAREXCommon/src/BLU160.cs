/*
 * Declares the BLU-160 product node with id 126 and its name, model and image resources; all
 * behaviour comes from SoundwebLondonX4Node.
 */
using Foundation.Interfaces.Wiring;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Storage.HiQnet;
using Storage.HiQnet.SoftwareObjects;

namespace RALRAREX.Common
{
	/// <summary>
	/// BYO version of BLU-160
	/// </summary>                                                                      
	[ProductDefinitionNode(126, 
		"Soundweb London BLU-160", 
		"RALRAREX Audio", 
		"BLU-160", 
		"Images.BLU-160Toolbox.png",
		"Images.BLU-160Venue.png", 
		"", 
		@"RALRAREX.Common.Images.RALRAREX Soundweb London.png" )]
	public class BLU160 : SoundwebLondonX4Node
	{
		/// <summary>
		/// Forwards every argument, including the XML reader, unchanged to the base constructor.
		/// </summary>
		public BLU160(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r) : base(address, online, messaging, r)
		{
		}

		/// <summary>
		/// Same pass-through, with the startup flag in place of the reader.
		/// </summary>
		public BLU160(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
		{
		}
	}
}
