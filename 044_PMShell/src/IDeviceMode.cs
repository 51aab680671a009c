namespace PMShell
{
    /// <summary>
    /// A device's mode (bound to an inert mock in Performance Manager).
    /// </summary>
    public interface IDeviceMode
    {
    }
}
