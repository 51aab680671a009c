namespace PMShell
{
    /// <summary>
    /// The application's socket server (one shared instance; it is listed among the start-up
    /// dependencies, but is not an IStartupDependency, so nothing starts it).
    /// </summary>
    public class SocketServer : ISocketServer
    {
    }
}
