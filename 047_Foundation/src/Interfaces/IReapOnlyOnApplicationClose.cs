namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that is disposed only when the application closes.
    /// </summary>
    public interface IReapOnlyOnApplicationClose
    {
    }
}
