using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A fill of speakers spread over the venue (side by side, stacked or as monitors), all of
    /// one product, possibly a user-built generic speaker.
    /// </summary>
    public class DistributedFill : CircuitableGriddedNodeCollection, global::Storage.Interfaces.ISupportSGF
    {
        public DistributedFill(string name, IVenueElementKey key)
            : base(name, key)
        {
            IsRotatated = true;
        }

        public override Foundation.DeviceContainerType ContainerType => Foundation.DeviceContainerType.Fill;

        public bool IsGeneric
        {
            get { return ProductName.IsGenericSpeaker(); }
        }

        /// <summary>The fill of a system group file this one was made from or matched to; Guid.Empty when none.</summary>
        public System.Guid SGFIdentity { get; private set; }

        public void SetSGFIdentity(System.Guid value)
        {
            SGFIdentity = value;
        }

        /// <summary>The rack offset the fill was given; null until then.</summary>
        public new System.Windows.Vector? SuggestedRackOffset
        {
            get { return HasSuggestedRackOffset ? base.SuggestedRackOffset : (System.Windows.Vector?)null; }
            set { if (value.HasValue) base.SuggestedRackOffset = value.Value; }
        }

        /// <summary>
        /// A batch of count speakers of the product may join: the fill holds no other product and
        /// then has no more speakers than a fill of that model may.
        /// </summary>
        public bool CanAdd(IProductInfo product, int count)
        {
            return AllNodes.All(n => n.ProductName == product.ProductName)
                && AllNodes.Count + count <= new SpeakerModel(product.ProductName).MaxSpeakers(Foundation.SpeakerContainers.DistributedFill);
        }

    }
}
