using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A fill of speakers spread over the venue (side by side, stacked or as monitors), all of
    /// one product, possibly a user-built generic speaker.
    /// </summary>
    public class DistributedFill : CircuitableGriddedNodeCollection
    {
        public DistributedFill(string name, IVenueElementKey key)
            : base(name, key)
        {
            IsRotatated = true;
        }

        /// <summary>The product the fill's speakers are.</summary>
        public string ProductName { get; set; }

        public bool IsGeneric
        {
            get { return ProductName.IsGenericSpeaker(); }
        }

    }
}
