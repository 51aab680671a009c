using System.Xml.Linq;

namespace PMShell
{
    /// <summary>
    /// Which processing objects belong to each room group, nested in the RoomCombine entry.
    /// </summary>
    public interface IRoomGroupsToPOMappingStore
    {
        XElement ToXml();
    }
}
