using System.Xml.Linq;

namespace PMShell
{
    /// <summary>
    /// The room configurations, nested last in the RoomCombine entry.
    /// </summary>
    public interface IRoomConfigManager
    {
        XElement ToXml();
    }
}
