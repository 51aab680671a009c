using Foundation.Interfaces;

namespace Shell.Views
{
    /// <summary>
    /// Manages the WPF device screens (one shared instance; nothing in the tree calls on it yet).
    /// </summary>
    public class WpfDeviceScreenManager : IWpfDeviceScreenManager
    {
    }
}
