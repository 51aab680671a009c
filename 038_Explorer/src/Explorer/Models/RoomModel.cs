using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Explorer.Models
{
    /// <summary>
    /// A venue collection that is a room (outside Performance Manager); the explorer gives it its own item.
    /// </summary>
    public class RoomModel : NodeCollection
    {
        public RoomModel(string name, IVenueElementKey key)
            : base(name, key)
        {
        }
    }
}
