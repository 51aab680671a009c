using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A venue collection whose devices sit on a grid (columns of stacked boxes) and are wired
    /// into circuits: the base of line arrays and stacks.
    /// </summary>
    public class CircuitableGriddedNodeCollection : NodeCollection
    {
        public CircuitableGriddedNodeCollection(string name, IVenueElementKey key)
            : base(name, key)
        {
        }
    }
}
