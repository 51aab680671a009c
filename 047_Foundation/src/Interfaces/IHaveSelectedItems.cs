namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model with a selection.
    /// </summary>
    public interface IHaveSelectedItems
    {
    }
}
