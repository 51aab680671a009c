namespace PMShell
{
    /// <summary>
    /// A device served to the network by the application.
    /// </summary>
    public interface IServingDevice
    {
    }
}
