using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Rear-firing items are added to or removed from a parent item; every remove has to match an
    /// earlier add.
    /// </summary>
    public interface ISupportRearFiringVenueItems
    {
        /// <summary>
        /// Add this item as a rear firing item to the parent item.
        /// </summary>
        /// <param name="item"></param>
        void AddRearFiringItem(IVenueItem item);
        void RemoveRearFiringItem(IVenueItem item);
    }
}
