using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace Shell.Views
{
    /// <summary>
    /// The application's window manager and window governor: a view model shown through the
    /// governor gets one window (showing it again brings that window forward), hiding closes it,
    /// and the open ones are the governed panes FindAll searches. Plain windows stand in for the
    /// dock manager's panes.
    /// </summary>
    public class XamDockAwareWindowManager : WindowManager, IWindowGovernor
    {
        private readonly Dictionary<object, Window> _windows = new Dictionary<object, Window>();

        public void Show(object viewModel)
        {
            Window window;
            if (_windows.TryGetValue(viewModel, out window))
            {
                window.Activate();
                return;
            }
            window = CreateWindow(viewModel, false, null, null);
            _windows[viewModel] = window;
            window.Closed += (s, e) => _windows.Remove(viewModel);
            window.Show();
        }

        public void Hide(object viewModel)
        {
            Window window;
            if (_windows.TryGetValue(viewModel, out window))
                window.Close();
        }

        public bool? ShowDialog(object viewModel, object context = null, object settings = null)
        {
            return ShowDialog(viewModel, context, settings as IDictionary<string, object>);
        }

        public IEnumerable<IGovernedPane> FindAll(Func<object, bool> viewModelPredicate)
        {
            return _windows.Keys.Where(viewModelPredicate).Select(vm => (IGovernedPane)new GovernedWindow(vm)).ToList();
        }

        private class GovernedWindow : IGovernedPane
        {
            public GovernedWindow(object viewModel)
            {
                ViewModel = viewModel;
            }

            public object ViewModel { get; private set; }
        }
    }
}
