using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The view model of one device on the venue surface.
    /// </summary>
    public interface IDeviceViewModel : IVenueObject, IHaveDataModel<IVenueDevice>
    {
        IVenueDisplayOptions DisplayOptionsProxy { get; set; }

        bool HasRotatedImage { set; }

        double IconPadding { get; }

        int ImageHeight { get; }

        int ImageWidth { get; }

        bool IsInContainer { get; }

        bool IsMonitor { set; }

        IVenueObject Parent { get; }

        Rect RectangleBounds { get; }

        /// <summary>The room the tile takes on the surface, so placed copies do not overlap.</summary>
        Size VenuePlacementMargin { get; }

        /// <summary>The device this tile shows.</summary>
        new IVenueDevice Model { get; }

        void RaiseIsMatchedChanged();

        void SetupImage();
    }
}
