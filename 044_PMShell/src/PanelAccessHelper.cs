using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Decides access to control panels (one shared instance; nothing in the tree calls on it
    /// yet).
    /// </summary>
    public class PanelAccessHelper : IPanelAccessHelper
    {
    }
}
