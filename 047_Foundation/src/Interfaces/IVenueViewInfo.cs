namespace Foundation.Interfaces
{
    /// <summary>
    /// The view settings stored with a venue: the canvas size and where it is scrolled to.
    /// </summary>
    public interface IVenueViewInfo
    {
        double CanvasHeight { get; }

        double CanvasWidth { get; }

        double ScrollX { get; }

        double ScrollY { get; }
    }
}
