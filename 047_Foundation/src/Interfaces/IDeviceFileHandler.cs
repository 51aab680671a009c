namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the service that reads and writes device files.
    /// </summary>
    public interface IDeviceFileHandler
    {
    }
}
