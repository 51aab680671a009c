using System.Xml;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks an object written to and read from the venue file.
    /// </summary>
    public interface IStreamXml
    {
        void ToXml(XmlTextWriter w);

        void FromXml(XmlTextReader r);
    }
}
