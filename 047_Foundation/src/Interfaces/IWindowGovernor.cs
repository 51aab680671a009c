using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Windows.DockManager;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Shows, hides and runs as dialogs the windows of view models.
    /// </summary>
    public interface IWindowGovernor
    {
        void Show(object viewModel);

        void Hide(object viewModel);

        bool? ShowDialog(object viewModel, object context = null, object settings = null);

        /// <summary>The governed windows whose view model matches the predicate, in the order they were shown.</summary>
        IEnumerable<IGovernedPane> FindAll(Func<object, bool> viewModelPredicate);
    }

    /// <summary>
    /// Kept out of the interface so that stand-ins of the governor (tests under Mono) need no WPF
    /// control types.
    /// </summary>
    public static class WindowGovernorExtensions
    {
        /// <summary>The governed windows that are docked panes, in the order they were shown.</summary>
        public static ContentPane[] GetPanesInVisisbleOrder(this IWindowGovernor governor, PaneNavigationOrder order)
        {
            return governor.FindAll(viewModel => true).OfType<ContentPane>().ToArray();
        }
    }
}
