using System.Xml.Linq;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An object that writes itself to and reads itself from a LINQ to XML element.
    /// </summary>
    public interface ILinqXml
    {
        XElement ToXml();

        void FromXml(XElement r);
    }
}
