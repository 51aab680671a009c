using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The events of the venue's devices: state, matching, addresses, and elements added, moved
    /// and removed.
    /// </summary>
    public interface INodeEvents
    {
        event DeviceStateChangedHandler DeviceStateChanged;

        event IsMatchedChangedHandler IsMatchedChanged;

        event LegacyNodeAddressChangedHandler LegacyNodeAddressChanged;

        event Action<IVenueElementKey> NodeAddressChanged;

        event Action<IVenueItem> ElementAdded;

        event Action<IVenueItem> ElementRemoved;

        /// <summary>Raised with the key of a collection added to the venue.</summary>
        event Action<IVenueElementKey> NodeCollectionKeyAdded;

        /// <summary>Raised with the key of a collection removed from the venue.</summary>
        event Action<IVenueElementKey> NodeCollectionKeyRemoved;

        event Action<IVenueItem, IVenueElementKey, IVenueElementKey, System.Drawing.Point> ElementMoved;
    }
}
