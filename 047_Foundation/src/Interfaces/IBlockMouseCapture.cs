namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks an item that keeps the surface from capturing the mouse while it is being edited.
    /// </summary>
    public interface IBlockMouseCapture
    {
    }
}
