namespace Foundation.Interfaces
{
    /// <summary>
    /// A connection to an outside application.
    /// </summary>
    public interface IConnectionManager
    {
    }
}
