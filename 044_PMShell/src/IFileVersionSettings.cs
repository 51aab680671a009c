using System.Xml;

namespace PMShell
{
    /// <summary>
    /// The venue file's version settings, saved in the venue preferences entry after the time zone and reset when a new venue starts.
    /// </summary>
    public interface IFileVersionSettings
    {
        void ToXml(XmlWriter writer);

        void FromXml(XmlReader reader);

        void RevertToDefault();
    }
}
