namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes and releases the parts of a surface.
    /// </summary>
    public interface ISurfaceFactory
    {
        /// <summary>The zoom control of a surface.</summary>
        IZoomElement Create(IZoomSupport surface);

        void Release(IZoomElement zoomControl);
    }
}
