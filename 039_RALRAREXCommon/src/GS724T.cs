/*
 * Declares the GS724T product node, id 23, on PassiveDevice, with three constructors that differ
 * in how product info arrives.
 */
using Storage.HiQnet;
using Storage.HiQnet.SoftwareObjects;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using System.Xml;

namespace RALRAREX.Common
{
	[ProductDefinitionNode((ushort)23,
		"GS724T",
		"RALRAREX Audio",
		"GS724T",
		"Images.GS724TToolbox.png",
		"Images.GS724T.png",
		"",
		@"RALRAREX.Common.Images.RALRAREX GS724T.png")]
	public class GS724T : PassiveDevice
	{
		public GS724T(ushort address, bool online, IQMessaging messaging, XmlTextReader r) : base(address, online, messaging, r)
		{
		}

		/// <summary>
		/// Assigns ProductInfo after the base constructor, which also received pi, has returned.
		/// </summary>
		public GS724T(ushort address, bool online, IQMessaging messaging, Foundation.Interfaces.IProductInfo pi) : base(address, online, messaging, pi)
		{
			this.ProductInfo = pi;
		}

		public GS724T(ushort address, bool online, IQMessaging msg, System.Xml.XmlTextReader r, Foundation.Interfaces.IProductInfo pi) : this(address, online, msg, r)
		{
			// The chained reader constructor never receives pi, so ProductInfo is set here after
			// it returns.
			this.ProductInfo = pi;
		}
	}
}
