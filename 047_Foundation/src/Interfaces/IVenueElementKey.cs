using System.Xml.Linq;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Identifies one element (device, collection, object) of a venue; it is written to the venue
    /// file as an element or as an attribute value.
    /// </summary>
    public interface IVenueElementKey
    {
        XElement ToXml();

        string ToXmlAttributeString();
    }
}
