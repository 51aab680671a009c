using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Hosts WinForms device panels in the WPF shell (a new one per request; nothing in the tree
    /// calls on it yet).
    /// </summary>
    public class WinformsToWpfHelper : IWinformsToWpfHelper
    {
    }
}
