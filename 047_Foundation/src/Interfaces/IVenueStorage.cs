using System.Xml;
using System.Xml.Linq;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Extra data kept with the venue: written into and read from the venue file's VenueStorage
    /// element, and cleared when a new venue starts.
    /// </summary>
    public interface IVenueStorage
    {
        void ToXml(XmlWriter writer);

        void FromXml(XElement element);

        void Clear();
    }
}
