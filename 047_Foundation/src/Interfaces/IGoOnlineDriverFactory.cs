namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the factory of go-online drivers.
    /// </summary>
    public interface IGoOnlineDriverFactory
    {
    }
}
