using System.Collections.Generic;
using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The drawing surface of the venue: its objects, selection, offset and zoom.
    /// </summary>
    public interface ISurface : IZoomSupport, IHaveDefaultState
    {
        Rect Bounds { get; }

        /// <summary>The zoom the surface is shown at (1 is full size).</summary>
        double Scale { get; set; }

        Vector OffsetFromOrigin { get; }

        IEnumerable<IVenueObject> SurfaceObjects { get; }

        void FileLoaded();

        IEnumerable<IVenueObject> GetSelectedLeafItems();

        void NotifyOfPropertyChange(string propertyName = null);

        void ResetOffsetAndOverrideZoom();

        void UnselectAll();

        /// <summary>The view model on the surface with that key, or null.</summary>
        IVenueObject Find(IVenueElementKey key);

        /// <summary>A drag over an item on the surface, handed on to the surface.</summary>
        void HandleDragOver(DragEventArgs e);

        void HandleDrop(DragEventArgs e);
    }
}
