using Foundation.Interfaces;
using System.Collections.Generic;
using Storage.Interfaces;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Common contract for racks and speaker collections. Positions are addressed by stack, slot
    /// and position.
    /// </summary>
    public interface IRackOrSpeakerCollectionViewModel
    {
        string Name { get; set; }
        
        /// <summary>
        /// StackCount is a ushort, so it is never negative.
        /// </summary>
        ushort StackCount { get; }

        /// <summary>
        /// Get the number of slots
        /// </summary>
        int GetSlotCount(int stack);

        /// <summary>
        /// The three ref values are written with the item's position when the item is found. The
        /// return value tells whether it was found.
        /// </summary>
        bool TryGetItemPosition(IVenueItem itemToFind, ref int stack, ref int slot, ref int position);

        /// <summary>
        ///     Fetch all the VenueObjectViewmodel from the collection
        /// </summary>
        List<IVenueObject> ContainedDeviceVMs { get; }

        /// <summary>
        /// Rebuilds the circuiting of the collection's contents.
        /// </summary>
        void UpdateCircuiting();

        INodeCollection Model { get; }
        /// <summary>
        /// CircuitModel is exposed next to Model so callers can reach circuiting without going
        /// through the node collection.
        /// </summary>
        IPMCircuitModel CircuitModel { get; }
    }
}
