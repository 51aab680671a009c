/*
 * Holds what is copied from a bandpass. The short constructor marks the copy unlinked, and the
 * long one chains to it and then fills in the partner's fields.
 */
using System;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// What the clipboard keeps of a bandpass: its circuit, index and type, and for a linked
    /// bandpass the partner's index, circuit and container path.
    /// </summary>
    public class BandpassCopy
    {
        public BandpassCopy(int circuitId, int index, string bandpassType, Guid guid)
        {
            CircuitId = circuitId;
            Index = index;
            BandpassType = bandpassType;
            Guid = guid;
            // Set to -1 when no partner is given; AssociatedContainerPath stays null, so
            // IsAssociated is false.
            AssociatedIndex = -1;
            AssociatedCircuitId = -1;
        }

        public BandpassCopy(int circuitId, int index, string bandpassType, int associatedIndex, int associatedCircuitId, IVenueElementKey associatedContainerPath, Guid guid)
            : this(circuitId, index, bandpassType, guid)
        {
            AssociatedIndex = associatedIndex;
            AssociatedCircuitId = associatedCircuitId;
            AssociatedContainerPath = associatedContainerPath;
        }

        public int CircuitId { get; private set; }
        public int Index { get; private set; }
        public string BandpassType { get; private set; }
        public Guid Guid { get; private set; }
        public int AssociatedIndex { get; private set; }
        public int AssociatedCircuitId { get; private set; }
        public IVenueElementKey AssociatedContainerPath { get; private set; }

        /// <summary>
        /// Depends only on the container path. A copy made by the long constructor with a null path
        /// counts as unlinked even though its partner index and circuit are set.
        /// </summary>
        public bool IsAssociated { get { return AssociatedContainerPath != null; } }
    }
}
