using System.Xml;

namespace TELTANEX.VALRIBEX.Storage.Interfaces
{
    /// <summary>
    /// The venue's BLU-link bus information, written into and read from the venue file.
    /// </summary>
    public interface IBLULinkBusManager
    {
        void ToXml(XmlWriter writer);
        void FromXml(XmlReader reader);
    }
}
