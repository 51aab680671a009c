namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a service that aligns the selected items.
    /// </summary>
    public interface IAlign
    {
    }
}
