namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that puts items of type T on the clipboard.
    /// </summary>
    public interface ICanClipboard<T>
    {
    }
}
