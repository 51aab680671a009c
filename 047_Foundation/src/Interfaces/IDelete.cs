namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that deletes its selection.
    /// </summary>
    public interface IDelete
    {
    }
}
