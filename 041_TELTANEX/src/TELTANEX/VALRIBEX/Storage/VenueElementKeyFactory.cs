using System;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Makes the keys of venue elements: a new unique one (a new GUID) of a kind, or one back from
    /// its text or from the element it wrote.
    /// </summary>
    public class VenueElementKeyFactory : IVenueElementKeyFactory
    {
        public static VenueElementKeyFactory Instance { get; } = new VenueElementKeyFactory();

        public IVenueElementKey MakeNewKey(VenueElementKeyType type)
        {
            return new VenueElementKey(Guid.NewGuid().ToString(), type);
        }

        public IVenueElementKey MakeKeyFromString(string value, VenueElementKeyType type)
        {
            return new VenueElementKey(value, type);
        }

        /// <summary>The key back from the element VenueElementKey.ToXml wrote; null for another element.</summary>
        public IVenueElementKey MakeKeyFromXml(XElement element)
        {
            XAttribute value = element.Attribute("Value");
            if (value == null) return null;
            VenueElementKeyType type;
            Enum.TryParse((string)element.Attribute("Type"), out type);
            return new VenueElementKey(value.Value, type);
        }
    }

    /// <summary>
    /// The key of a venue element: its text (a GUID for new keys) and what it identifies. Keys with
    /// the same text are equal (so a key read back finds the element it was written for).
    /// </summary>
    public class VenueElementKey : IVenueElementKey
    {
        public VenueElementKey(string value, VenueElementKeyType type)
        {
            Value = value ?? string.Empty;
            Type = type;
        }

        public string Value { get; private set; }

        public VenueElementKeyType Type { get; private set; }

        public XElement ToXml()
        {
            return new XElement("VenueElementKey", new XAttribute("Type", Type), new XAttribute("Value", Value));
        }

        public string ToXmlAttributeString()
        {
            return Value;
        }

        public override bool Equals(object obj)
        {
            IVenueElementKey other = obj as IVenueElementKey;
            return other != null && other.ToXmlAttributeString() == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
