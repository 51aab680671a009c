using System.Xml.Linq;

namespace PMShell
{
    /// <summary>
    /// The partitions between combinable rooms, nested in the RoomCombine entry.
    /// </summary>
    public interface IPartitionManager
    {
        XElement ToXml();
    }
}
