using System;
using System.Xml;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;

namespace BriteRa
{
    /// <summary>
    /// Makes the venue device of a product (new, or read from a design file) and converts
    /// devices into other product types whose files they can take.
    /// </summary>
    internal abstract class AbstractNodeFactory
    {
        public abstract IVenueDevice CreateProduct(IProductInfo pi, ushort addr, XmlTextReader r, IQMessaging messaging, bool startup);

        /// <summary>The product types a device of type t can be converted into.</summary>
        public abstract Type[] GetConvertibleTypes(Type t);

        public abstract string[] GetConvertibleFileExtensionDescriptions(Type t);

        public abstract bool CanConvert(Type from, Type to);

        public abstract IVenueDevice Convert(IVenueDevice fromNode, Type toType);

        /// <summary>Reads a device's design (its XML) into another device.</summary>
        public abstract void ConvertXml(string fromXml, IVenueDevice toNode);
    }
}
