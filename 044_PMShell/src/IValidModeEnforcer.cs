using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Keeps the application in a valid mode (bound to an inert mock in Performance Manager; the start-up dependencies take it).
    /// </summary>
    public interface IValidModeEnforcer : IDependency
    {
    }
}
