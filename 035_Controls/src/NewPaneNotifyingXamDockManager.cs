/*
 * Extends the XamDockManager docking host so that other code learns about panes through two events
 * carrying the pane's view model. When the active pane changes, the new pane's DataContext is
 * raised as ActivePaneManuallyChanged. NewPaneAdded is raised only when a caller invokes
 * FireNewPaneEvent. Drags of panes are always cancelled. Floating tool windows lose their resize
 * border when any pane in them has a view model that is not ICanResize.
 */
namespace Controls
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Infragistics.Windows.DockManager;
    using Infragistics.Windows.DockManager.Events;

    public class NewPaneNotifyingXamDockManager : XamDockManager
    {
        public event EventHandler<Controls.PaneChangedEventArgs> NewPaneAdded;

        public event EventHandler<Controls.PaneChangedEventArgs> ActivePaneManuallyChanged;

        public NewPaneNotifyingXamDockManager()
        {
            this.ActivePaneChanged += this.NewPaneNotifyingXamDockManager_ActivePaneChanged;
            this.PaneDragStarting += this.NewPaneNotifyingXamDockManager_PaneDragStarting;
        }

        // eliminate the "suspended binding update" exception that happens in the DockManager when some controls are hidden for certain users and the DockManager is loading
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Only InvalidOperationException is swallowed; any other exception from the base
            // handler still propagates.
            try
            {
                base.OnPreviewGotKeyboardFocus(e);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void NewPaneNotifyingXamDockManager_PaneDragStarting(object sender, PaneDragStartingEventArgs e)
        {
            e.Cancel = true; // prevent dock panes/tabs from being drag/dropped out of their group/windows
        }

        private void NewPaneNotifyingXamDockManager_ActivePaneChanged(object sender, RoutedPropertyChangedEventArgs<ContentPane> e)
        {
            // A null NewValue, as when no pane is active any more, raises nothing; a pane with a
            // null DataContext still raises the event with a null view model.
            if (e != null && e.NewValue != null)
            {
                this.FirePaneActivatedEvent((e.NewValue as FrameworkElement)?.DataContext);
            }
        }

        /// <summary>
        /// Nothing in this class calls this, so NewPaneAdded fires only when outside code reports a
        /// pane it has added.
        /// </summary>
        public void FireNewPaneEvent(object viewModel)
        {
            this.NewPaneAdded?.Invoke(this, new Controls.PaneChangedEventArgs(viewModel));
        }

        public void FirePaneActivatedEvent(object viewModel)
        {
            this.ActivePaneManuallyChanged?.Invoke(this, new Controls.PaneChangedEventArgs(viewModel));
        }

        protected override void OnToolWindowLoaded(PaneToolWindowEventArgs e)
        {
            base.OnToolWindowLoaded(e);

            // Only tool windows whose root content is a SplitPane are inspected; any other content
            // keeps its default resize mode.
            if ((e.Window.Content as SplitPane) is SplitPane split)
            {
                // The loop never sets ResizeMode back, so one pane without ICanResize fixes the
                // window size even if every other pane allows resizing.
                foreach (var pane in split.Panes)
                {
                    if (pane.DataContext is Foundation.Interfaces.ICanResize == false)
                    {
                        e.Window.ResizeMode = ResizeMode.NoResize;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The view model is set once in the constructor and stays read-only to handlers.
    /// </summary>
    public class PaneChangedEventArgs : EventArgs
    {
        public PaneChangedEventArgs(object viewModel)
        {
            this.ViewModel = viewModel;
        }

        public object ViewModel { get; private set; }
    }
}
