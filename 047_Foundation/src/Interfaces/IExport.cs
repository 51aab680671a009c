namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that exports.
    /// </summary>
    public interface IExport
    {
    }
}
