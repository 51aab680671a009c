namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model with its own context menu.
    /// </summary>
    public interface IHaveCustomMenu
    {
    }
}
