using Foundation.Interfaces;

namespace Utilities
{
    /// <summary>The shell's pane finder, one for the application (044 binds it as a singleton).</summary>
    public class PaneFinder : IPaneFinder
    {
    }
}
