namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that takes dropped items.
    /// </summary>
    public interface IHandleDrop
    {
    }
}
