namespace Foundation.Interfaces
{
    /// <summary>
    /// The snap grid of a surface.
    /// </summary>
    public interface IGridInfo
    {
    }
}
