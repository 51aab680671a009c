using System.Collections.Generic;
using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A venue item that holds others (a rack, an array) and lines up with its neighbours on the
    /// venue surface by its alignment rectangle.
    /// </summary>
    public interface IContainerViewModel : IVenueObject, IAlignableContainer
    {
        IEnumerable<IVenueObject> Children { get; }

        Rect RectangleBounds { get; }
    }
}
