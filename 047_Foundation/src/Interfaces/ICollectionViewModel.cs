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

        /// <summary>True when the item (a device tile) may be put into the collection.</summary>
        bool CanAdd(IVenueObject item);

        /// <summary>
        /// Adds the toolbox item's products to the collection at the location in it, taking the
        /// devices from parallelCreateDevices when they were created beforehand. False when they
        /// could not be added.
        /// </summary>
        bool AddProducts(QuantityItem<IProductInfo> item, bool isCopy, ref IDeviceCreationSettings creationSettings, System.Drawing.Point location, ParallelCreateDevices parallelCreateDevices = null);
    }
}
