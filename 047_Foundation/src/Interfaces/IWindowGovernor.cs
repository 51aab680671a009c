using System;
using System.Collections.Generic;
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

        /// <summary>The governed windows whose view model matches the predicate.</summary>
        IEnumerable<IGovernedPane> FindAll(Func<object, bool> viewModelPredicate);

        /// <summary>The docked panes in the given navigation order.</summary>
        ContentPane[] GetPanesInVisisbleOrder(PaneNavigationOrder order);
    }
}
