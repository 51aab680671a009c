using System.Windows;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The view model of one device on the venue surface.
    /// </summary>
    public interface IDeviceViewModel : IVenueObject
    {
        IVenueDisplayOptions DisplayOptionsProxy { get; set; }

        bool HasRotatedImage { set; }

        double IconPadding { get; }

        double ImageHeight { get; }

        double ImageWidth { get; }

        bool IsInContainer { get; }

        bool IsMonitor { set; }

        IVenueObject Parent { get; }

        Rect RectangleBounds { get; }

        Thickness VenuePlacementMargin { get; }

        void RaiseIsMatchedChanged();

        void SetupImage();
    }
}
