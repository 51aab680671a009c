using System;
using System.IO;
using System.Linq;
using System.Xml;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace BriteRa
{
    /// <summary>
    /// The plain factory: the node class registered (ProductDefinitionNode) under the product's
    /// name, made offline through its reader or startup constructor; no type converts into
    /// another unless a factory says so.
    /// </summary>
    internal class BasicNodeFactory : AbstractNodeFactory
    {
        public override IVenueDevice CreateProduct(IProductInfo pi, ushort addr, XmlTextReader r, IQMessaging messaging, bool startup)
        {
            Type t = ProductDefinitionNode.FindNodeType(pi.ProductName);
            if (t == null)
                throw new ArgumentException("no device class for product " + pi.ProductName);
            Node node = r != null
                ? (Node)Activator.CreateInstance(t, addr, false, messaging, r)
                : (Node)Activator.CreateInstance(t, addr, false, messaging, startup);
            node.ProductInfo = pi;
            return node;
        }

        public override Type[] GetConvertibleTypes(Type t)
        {
            return new Type[0];
        }

        public override string[] GetConvertibleFileExtensionDescriptions(Type t)
        {
            return GetConvertibleTypes(t).Select(x => ProductDefinitionNode.Get(x).Name).ToArray();
        }

        public override bool CanConvert(Type from, Type to)
        {
            return GetConvertibleTypes(from).Contains(to);
        }

        /// <summary>A new device of toType at the device's address, holding the device's design.</summary>
        public override IVenueDevice Convert(IVenueDevice fromNode, Type toType)
        {
            Node from = (Node)fromNode;
            Node to = (Node)Activator.CreateInstance(toType, from.Address, false, from.Messaging, false);
            StringWriter xml = new StringWriter();
            using (XmlTextWriter w = new XmlTextWriter(xml))
                from.ToXml(w);
            ConvertXml(xml.ToString(), to);
            return to;
        }

        public override void ConvertXml(string fromXml, IVenueDevice toNode)
        {
            using (XmlTextReader r = new XmlTextReader(new StringReader(fromXml)))
                ((Node)toNode).FromXml(r);
        }
    }
}
