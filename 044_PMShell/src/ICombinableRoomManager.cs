using System.Xml.Linq;

namespace PMShell
{
    /// <summary>
    /// Combinable rooms: its element is the root of the RoomCombine entry, and a null element means nothing to save.
    /// </summary>
    public interface ICombinableRoomManager
    {
        XElement ToXml();
    }
}
