using System.Windows.Input;
using System.Windows.Threading;

namespace Foundation
{
    /// <summary>
    /// Shows the wait cursor until the application is idle again (WPF programs).
    /// </summary>
    public static class BusyState
    {
        private static bool _busy;

        public static void SetBusy()
        {
            if (_busy)
                return;
            _busy = true;
            Mouse.OverrideCursor = Cursors.Wait;
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new System.Action(() =>
            {
                Mouse.OverrideCursor = null;
                _busy = false;
            }));
        }
    }
}
