namespace Foundation.Interfaces.Application
{
    /// <summary>
    /// Marks an item that the find function searches.
    /// </summary>
    public interface ISearchSupport
    {
    }
}
