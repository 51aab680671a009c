namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the FTP clients device view models transfer files to and from devices with.
    /// </summary>
    public interface IFTPClientFactory
    {
    }
}
