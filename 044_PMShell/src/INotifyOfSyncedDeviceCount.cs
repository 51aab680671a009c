namespace PMShell
{
    /// <summary>
    /// Shows how many devices are synchronized (the shell's info bar).
    /// </summary>
    public interface INotifyOfSyncedDeviceCount
    {
    }
}
