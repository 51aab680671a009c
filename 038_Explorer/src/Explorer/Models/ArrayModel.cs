using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Explorer.Models
{
    /// <summary>
    /// A venue collection that is a array (outside Performance Manager); the explorer gives it its own item.
    /// </summary>
    public class ArrayModel : NodeCollection
    {
        public ArrayModel(string name, IVenueElementKey key)
            : base(name, key)
        {
        }
    }
}
