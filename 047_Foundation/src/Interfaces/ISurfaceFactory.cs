namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes and releases the parts of a surface.
    /// </summary>
    public interface ISurfaceFactory
    {
        void Release(IZoomElement zoomControl);
    }
}
