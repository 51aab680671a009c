using System.Xml;

namespace PMShell
{
    /// <summary>
    /// The scheduler's part of a venue file: its own Scheduler entry, written and read by the scheduler itself.
    /// </summary>
    public interface ISupportSchedulerIO
    {
        void ToXml(XmlWriter writer);

        void FromXml(XmlReader reader);
    }
}
