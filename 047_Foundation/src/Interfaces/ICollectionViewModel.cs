using System.Collections.Generic;
using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The view model of a venue collection (rack, array, group).
    /// </summary>
    public interface ICollectionViewModel : IVenueObject
    {
        Rect ExtendedRectangleBounds { get; }

        bool IsVisible { get; set; }

        IEnumerable<IVenueObject> Items { get; }

        new Point Location { get; set; }

        /// <summary>The collection this view model shows.</summary>
        new INodeCollection Model { get; }

        Rect RectangleBounds { get; }

        bool CanAdd(IProductInfo productInfo);

        /// <summary>Whether the view model of a venue item (a device tile) may go into the collection.</summary>
        bool CanAdd(IVenueObject item);

        /// <summary>
        /// Adds the item's products to the collection at the location (pre-created devices taken
        /// from parallelCreateDevices when given); false when they could not be added.
        /// </summary>
        bool AddProducts(QuantityItem<IProductInfo> item, bool isCopy, ref IDeviceCreationSettings creationSettings, System.Drawing.Point location, ParallelCreateDevices parallelCreateDevices = null);
    }
}
