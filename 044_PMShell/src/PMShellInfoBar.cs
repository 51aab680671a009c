using Caliburn.Micro;

namespace PMShell
{
    /// <summary>
    /// The shell's info bar, one instance for the device and synchronized-device counts (nothing
    /// in the tree reports a count to it yet).
    /// </summary>
    public class PMShellInfoBar : PropertyChangedBase, INotifyOfDeviceCount, INotifyOfSyncedDeviceCount
    {
    }
}
