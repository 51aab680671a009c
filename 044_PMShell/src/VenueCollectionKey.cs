using System.Xml.Linq;
using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The key of a device group (rack, array, room) as a venue file holds it: a VenueCollectionKey
    /// element whose Value attribute is the key's attribute string. It equals any venue element key
    /// with the same string, so the group it names can be looked up among the loaded ones.
    /// </summary>
    public class VenueCollectionKey : IVenueElementKey
    {
        private readonly string _value;

        public VenueCollectionKey(XElement element)
        {
            _value = (string)element.Attribute("Value") ?? string.Empty;
        }

        public XElement ToXml()
        {
            return new XElement("VenueCollectionKey", new XAttribute("Value", _value));
        }

        public string ToXmlAttributeString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            IVenueElementKey other = obj as IVenueElementKey;
            return other != null && other.ToXmlAttributeString() == _value;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
    }
}
