namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the zoom control of a surface.
    /// </summary>
    public interface IZoomElement
    {
    }
}
