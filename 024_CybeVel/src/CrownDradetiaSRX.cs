using System;
using System.Xml;

using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;

namespace CybeVel
{
/*****************************************************************************
&*  CLASS CrownDradetiaSRX
* ****************************************************************************
* Crown DradetiaSRX class
*****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 }, 
		new[] { "Crown PPA" }, 
		"Crown", 
		new[] { "SRX Series" },
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.PPAVenue.png" },
		new[] { "" },
		new[] { "CybeVel.images.PPAIcon.png" }
	)]
	public class CrownDradetiaSRX : CybeVelBase
	{

		//--------------*** SRX Constructors ***--------------//

		public CrownDradetiaSRX(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This constructor restores a device from saved XML. The reader goes straight to
		// CybeVelBase without any checks here, so any reader position or content rules belong to
		// the base class. Each derived model repeats both constructors because constructors are
		// not inherited.
		public CrownDradetiaSRX(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

	}

	/*****************************************************************************
	&*  CLASS CrownDradetiaSRX2F
	* ****************************************************************************
	* Crown DradetiaSRX2F Class
	* 
	* No Sub
	*****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 }, 
		new[] { "Crown SRX-2F" }, 
		"Crown", 
		new[] { "SRX-2F" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.PPAVenue.png" },
		new[] { "" },
		new[] { "CybeVel.images.PPAIcon.png" }
	)]
	public class CrownDradetiaSRX2F : CrownDradetiaSRX
	{

		//--------------*** SRX-2F Constructors ***--------------//

		public CrownDradetiaSRX2F(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// The XML constructor passes the reader through CrownDradetiaSRX to CybeVelBase. This class
		// adds nothing beyond its attribute, which sets the display name and model name "SRX-2F".
		public CrownDradetiaSRX2F(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

	}

	/*****************************************************************************
	&*  CLASS CrownDradetiaSRX1S
	* ****************************************************************************
	* Crown DradetiaSRX1S Class
	* 
	* Subwoofer
	*****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 },
		new[] { "Crown SRX-1S" }, 
		"Crown", 
		new[] { "SRX-1S" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.PPAVenue.png" },
		new[] { "" },
		new[] { "CybeVel.images.PPAIcon.png" }
	)]
	public class CrownDradetiaSRX1S : CrownDradetiaSRX
	{

		//--------------*** SRX-1S Constructors ***--------------//

		public CrownDradetiaSRX1S(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This constructor passes the reader unchanged through CrownDradetiaSRX. Loading from XML
		// keeps the subwoofer flag because the flag comes from the override below, not from saved
		// data.
		public CrownDradetiaSRX1S(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

		// Every subwoofer model in this file gets its subwoofer flag from this override, because
		// CrownDradetiaSRX818SP derives from this class. Removing or changing it also changes what
		// CrownDradetiaSRX818SP reports, even though that class has no override of its own.
		public override bool IsSub { get { return true; } }
	}

	/*****************************************************************************
	&*  CLASS CrownDradetiaSRX2S
	* ****************************************************************************
	* Crown DradetiaSRX2S Class
	* 
	* Subwoofer
	*****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 },
		new[] { "Crown SRX-2S" }, 
		"Crown", 
		new[] { "SRX-2S" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.PPAVenue.png" },
		new[] { "" },
		new[] { "CybeVel.images.PPAIcon.png" }
	)]
	public class CrownDradetiaSRX2S : CrownDradetiaSRX
	{

		//--------------*** SRX-2S Constructors ***--------------//

		public CrownDradetiaSRX2S(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This constructor restores from XML through CrownDradetiaSRX in the same way as SRX-1S.
		// The flag below makes this model a subwoofer whatever the saved content holds.
		public CrownDradetiaSRX2S(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

		// CrownDradetiaSRX828SP derives from this class and reports true only through this
		// override. A change here therefore changes both SRX-2S and SRX828SP.
		public override bool IsSub { get { return true; } }
	}

	/*****************************************************************************
	&*  CLASS CrownDradetiaSRX2H
	* ****************************************************************************
	* Crown DradetiaSRX2H Class
	* 
	* No Sub
	*****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 },
		new[] { "Crown SRX-2H" }, 
		"Crown", 
		new[] { "SRX-2H" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.PPAVenue.png" },
		new[] { "" },
		new[] { "CybeVel.images.PPAIcon.png" }
	)]
	public class CrownDradetiaSRX2H : CrownDradetiaSRX
	{

		//--------------*** SRX-2H Constructors ***--------------//

		public CrownDradetiaSRX2H(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This constructor only forwards to CrownDradetiaSRX. The class is told apart from its
		// siblings solely by its ProductDefinitionNode names.
		public CrownDradetiaSRX2H(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

	}

	/*****************************************************************************
	&*  CLASS CrownDradetiaSRX2FH
	* ****************************************************************************
	* Crown DradetiaSRX2FH Class
	* 
	* No Sub
	*****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 }, 
		new[] { "Crown SRX-2FH" }, 
		"Crown", 
		new[] { "SRX-2FH" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.PPAVenue.png" },
		new[] { "" },
		new[] { "CybeVel.images.PPAIcon.png" }
	)]
	public class CrownDradetiaSRX2FH : CrownDradetiaSRX
	{

		//--------------*** SRX-2FH Constructors ***--------------//

		public CrownDradetiaSRX2FH(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This constructor forwards to CrownDradetiaSRX. Like SRX-2H, the class is identified only
		// by the names in its attribute and has no IsSub override.
		public CrownDradetiaSRX2FH(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

	}

	/*****************************************************************************
	 *@*  CLASS CrownDradetiaSRX812P
	 * ****************************************************************************
	 * Crown DradetiaSRX812P Class
	 * 
	 * No Sub
	 *****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 }, 
		new[] { "DRADETIA SRX812P" }, 
		"DRADETIA", 
		new[] { "SRX812P" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.DRADETIA SRX812P.png" },
		new[] { "" },
		new[] { "CybeVel.images.SRXIcon.png" }
	)]
	public class CrownDradetiaSRX812P : CrownDradetiaSRX2F
	{

		//--------------*** SRX812P Constructors ***--------------//

		public CrownDradetiaSRX812P(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This class derives from CrownDradetiaSRX2F, which has no IsSub override, so the value
		// comes from further up the chain. Its own attribute differs from its base: it sets the
		// DRADETIA brand, a model-specific venue image and SRXIcon.png.
		public CrownDradetiaSRX812P(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

	}

	/*****************************************************************************
	 *@*  CLASS CrownDradetiaSRX815P
	 * ****************************************************************************
	 * Crown DradetiaSRX815P Class
	 * 
	 * No Sub
	 *****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 }, 
		new[] { "DRADETIA SRX815P" }, 
		"DRADETIA", 
		new[] { "SRX815P" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.DRADETIA SRX815P.png" },
		new[] { "" },
		new[] { "CybeVel.images.SRXIcon.png" }
	)]
	public class CrownDradetiaSRX815P : CrownDradetiaSRX2F
	{

		//--------------*** SRX815P Constructors ***--------------//

		public CrownDradetiaSRX815P(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This constructor behaves the same as the one in CrownDradetiaSRX812P. It inherits from
		// CrownDradetiaSRX2F and passes every argument through without change. The model-specific
		// venue image and icon come only from the attribute on this class.
		public CrownDradetiaSRX815P(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

	}

	/*****************************************************************************
	 *@*  CLASS CrownDradetiaSRX835P
	 * ****************************************************************************
	 * Crown DradetiaSRX835P Class
	 * 
	 * No Sub
	 *****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 }, 
		new[] { "DRADETIA SRX835P" }, 
		"DRADETIA", 
		new[] { "SRX835P" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.DRADETIA SRX835P.png" },
		new[] { "" },
		new[] { "CybeVel.images.SRXIcon.png" }
	)]
	public class CrownDradetiaSRX835P : CrownDradetiaSRX2F
	{

		//--------------*** SRX835P Constructors ***--------------//

		public CrownDradetiaSRX835P(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// This constructor also inherits from CrownDradetiaSRX2F and adds no state. The attribute
		// above sets this model's brand, name and images. Any new model that needs the same
		// behaviour must copy both constructor signatures.
		public CrownDradetiaSRX835P(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}

	}

	/*****************************************************************************
	 *@*  CLASS CrownDradetiaSRX818SP
	 * ****************************************************************************
	 * Crown DradetiaSRX818SP Class
	 * 
	 * Subwoofer
	 *****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 },
		new[] { "DRADETIA SRX818SP" },
		"DRADETIA", 
		new[] { "SRX818SP" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.DRADETIA SRX818SP.png" },
		new[] { "" },
		new[] { "CybeVel.images.SRXIcon.png" }
	)]
	public class CrownDradetiaSRX818SP : CrownDradetiaSRX1S
	{

		//--------------*** SRX818SP Constructors ***--------------//

		public CrownDradetiaSRX818SP(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// IsSub is not overridden here. The true value comes from CrownDradetiaSRX1S, so moving
		// this class to a different base changes whether it counts as a subwoofer.
		public CrownDradetiaSRX818SP(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}
	}

	/*****************************************************************************
	 *@*  CLASS CrownDradetiaSRX828SP
	 * ****************************************************************************
	 * Crown DradetiaSRX828SP Class
	 * 
	 * Subwoofer
	 *****************************************************************************/
	[Serializable]
	[CertificationNode(0x00, 0x0000)]
	[ProductDefinitionNode(
		new ushort[] { 0XE3 },
		new[] { "DRADETIA SRX828SP" },
		"DRADETIA", 
		new[] { "SRX828SP" }, 
		new[] { "CybeVel.images.PPAToolbox.png" },
		new[] { "CybeVel.images.DRADETIA SRX828SP.png" },
		new[] { "" },
		new[] { "CybeVel.images.SRXIcon.png" }
	)]
	public class CrownDradetiaSRX828SP : CrownDradetiaSRX2S
	{

		//--------------*** SRX828SP  Constructors ***--------------//

		public CrownDradetiaSRX828SP(UInt16 address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup)
		{
		}

		// IsSub is inherited as true from CrownDradetiaSRX2S, which is the only reason this model
		// counts as a subwoofer. Keep the base class if the flag must stay true.
		public CrownDradetiaSRX828SP(UInt16 address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r)
		{
		}
	}

}
