namespace PMShell
{
    /// <summary>
    /// Manages the processes of running the venue online (one shared instance; nothing in the tree
    /// calls on it yet).
    /// </summary>
    public class RunVenueProcessManager : IRunVenueProcessManager
    {
    }
}
