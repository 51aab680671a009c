using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMShell.ViewModels
{
    /// <summary>
    /// The shell's browser bar (one shared instance; nothing in the tree calls on it yet).
    /// </summary>
    public class BrowserBarViewModel : Screen, IBrowser
    {
    }
}
