namespace Foundation.Interfaces
{
    /// <summary>
    /// Drives the steps of taking the venue online.
    /// </summary>
    public interface IGoOnlineDriver
    {
    }
}
