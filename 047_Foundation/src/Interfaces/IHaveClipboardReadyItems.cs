namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model with items ready to be copied.
    /// </summary>
    public interface IHaveClipboardReadyItems
    {
    }
}
