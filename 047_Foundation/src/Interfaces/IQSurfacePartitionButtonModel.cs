namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the model of a partition button placed on a surface.
    /// </summary>
    public interface IQSurfacePartitionButtonModel
    {
    }
}
