/*
 * Acts as a node factory that passes almost every request to a held BasicNodeFactory. The only
 * change is that asking what an ITech converts to returns just CrownITechHD. Product creation also
 * goes to the base, but any exception is sent to CodeSiteProxy first.
 */
using System;
using System.Linq;
using System.Xml;

using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using CrownBenelux;
using Foundation.Interfaces;

using CyriTix;
using Raize.CodeSiteLogging;

namespace BriteRa 
{
	internal class CrownNodeFactory : AbstractNodeFactory
	{
		BasicNodeFactory baseNodeFactory = new BasicNodeFactory ();
		Type[] convertibleTypes;

		public override Foundation.Interfaces.IVenueDevice CreateProduct (
			Foundation.Interfaces.IProductInfo pi,
			ushort addr, XmlTextReader r,
			IQMessaging messaging, bool startup)
		{
			try {
				return baseNodeFactory.CreateProduct(pi,addr,r,messaging,startup);
				}
			catch (Exception ex) {
				CodeSiteProxy.SendException(ex);
				// A bare throw rethrows the logged exception with its original stack trace.
				throw;
				}
			}

		public override Type[] GetConvertibleTypes (Type t)
		{
			if (t == typeof(ITech))
			{
				// The array is built on the first ITech query, and that same instance is returned
				// on every later call.
				if (convertibleTypes == null)
				{
					convertibleTypes = new Type[] { typeof(CrownITechHD) } ;
				}
				return convertibleTypes ;
			}
			return baseNodeFactory.GetConvertibleTypes (t);
		}

		public override string[] GetConvertibleFileExtensionDescriptions (Type t)
		{
			return baseNodeFactory.GetConvertibleFileExtensionDescriptions (t);
		}

		public override bool CanConvert (Type from, Type to)
		{
			return baseNodeFactory.CanConvert (from, to);
		}

		public override IVenueDevice Convert (IVenueDevice fromNode, Type toType)
		{
			return baseNodeFactory.Convert (fromNode, toType);
		}

		public override void ConvertXml (string fromXml, IVenueDevice toNode)
		{
			baseNodeFactory.ConvertXml (fromXml, toNode);
		}
	}
}
