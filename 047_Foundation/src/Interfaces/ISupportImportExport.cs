namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that imports and exports.
    /// </summary>
    public interface ISupportImportExport
    {
    }
}
