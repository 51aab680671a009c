using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A rack of devices: one column of rack spaces, the first at the bottom.
    /// </summary>
    public class RackModel : GriddedNodeCollection
    {
        public RackModel(string name, IVenueElementKey key)
            : base(name, key)
        {
        }

        public override DeviceContainerType ContainerType
        {
            get { return DeviceContainerType.Rack; }
        }

        /// <summary>The item is one of the rack's own.</summary>
        public bool Contains(IVenueItem item)
        {
            return Collection.Contains(item);
        }
    }
}
