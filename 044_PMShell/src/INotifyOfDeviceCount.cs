namespace PMShell
{
    /// <summary>
    /// Shows how many devices the venue holds (the shell's info bar).
    /// </summary>
    public interface INotifyOfDeviceCount
    {
    }
}
