namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a docked pane's view model whose pane may be resized.
    /// </summary>
    public interface ICanResize
    {
    }
}
