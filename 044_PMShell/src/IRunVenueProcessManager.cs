namespace PMShell
{
    /// <summary>
    /// Manages the processes of running the venue online.
    /// </summary>
    public interface IRunVenueProcessManager
    {
    }
}
