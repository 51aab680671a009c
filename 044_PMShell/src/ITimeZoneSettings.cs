using System.Xml;

namespace PMShell
{
    /// <summary>
    /// The venue's time zone, saved in the venue preferences entry and reset when a new venue starts.
    /// </summary>
    public interface ITimeZoneSettings
    {
        void ToXml(XmlWriter writer);

        void FromXml(XmlReader reader);

        void RevertToDefault();
    }
}
