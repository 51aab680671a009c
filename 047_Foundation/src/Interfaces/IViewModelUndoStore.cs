namespace Foundation.Interfaces
{
    /// <summary>
    /// Keeps the view models that undo commands look up again by key.
    /// </summary>
    public interface IViewModelUndoStore
    {
    }
}
