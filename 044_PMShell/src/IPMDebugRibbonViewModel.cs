using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The debug ribbon tab: it adds itself to the ribbon when the application starts.
    /// </summary>
    public interface IPMDebugRibbonViewModel : IStartupDependency
    {
    }
}
