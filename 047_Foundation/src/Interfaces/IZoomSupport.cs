namespace Foundation.Interfaces
{
    /// <summary>
    /// A view that can zoom to show all of its content.
    /// </summary>
    public interface IZoomSupport
    {
        void ZoomToFit();
    }
}
