using System;
using System.Windows;
using Caliburn.Micro;
using Utilities;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// While it lives (a long add of racks, arrays or a venue load) the main window takes no input
    /// and shows the wait cursor; disposing it restores the window. Disposing twice is harmless.
    /// </summary>
    public class DisablingWindowWaitCursor : IDisposable
    {
        private readonly IEventAggregator _events;
        private readonly Window _window;
        private WaitCursor _waitCursor;

        public DisablingWindowWaitCursor(IEventAggregator events)
        {
            _events = events;
            _window = Application.Current != null ? Application.Current.MainWindow : null;
            if (_window != null)
                _window.IsEnabled = false;
            _waitCursor = new WaitCursor();
        }

        public void Dispose()
        {
            if (_waitCursor == null) return;
            _waitCursor.Dispose();
            _waitCursor = null;
            if (_window != null)
                _window.IsEnabled = true;
        }
    }
}
