namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that imports.
    /// </summary>
    public interface IImport
    {
    }
}
