namespace Foundation.Interfaces.Application
{
    /// <summary>
    /// Marks an item whose bounds take in its labels.
    /// </summary>
    public interface IHaveExtendedRectangleBounds
    {
    }
}
