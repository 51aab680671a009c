using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The application's socket server, started and stopped with the other start-up dependencies.
    /// </summary>
    public interface ISocketServer : IDependency
    {
    }
}
