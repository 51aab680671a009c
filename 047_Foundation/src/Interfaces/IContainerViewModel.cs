using System.Collections.Generic;
using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A view model that holds other venue objects and is aligned and snapped on the surface.
    /// </summary>
    public interface IContainerViewModel
    {
        Rect AlignmentRectangleBounds { get; }

        IEnumerable<IVenueObject> Children { get; }

        DeviceContainerType ContainerType { get; }

        bool IsSelected { set; }

        Point Location { get; }

        Vector OffsetFromContainer { get; }

        Rect RectangleBounds { get; }
    }
}
