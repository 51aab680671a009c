using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The startup dependency that sets the application-wide panel display modes from the
    /// preferences.
    /// </summary>
    public interface IInitializeTeltanexApp : IDependency
    {
    }
}
