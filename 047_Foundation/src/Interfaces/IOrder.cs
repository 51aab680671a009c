namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that changes the drawing order of items.
    /// </summary>
    public interface IOrder
    {
    }
}
