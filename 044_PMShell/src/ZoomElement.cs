using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The navigation bar's zoom control of one surface: zoom to fit.
    /// </summary>
    public class ZoomElement : IZoomElement
    {
        private readonly IZoomSupport _surface;

        public ZoomElement(IZoomSupport surface)
        {
            _surface = surface;
        }

        public void ZoomToFit()
        {
            _surface?.ZoomToFit();
        }
    }
}
