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
    }
}
