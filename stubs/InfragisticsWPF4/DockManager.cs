// Stands in for Infragistics.Windows.DockManager (XamDockManager, ContentPane, SplitPane, TabGroupPane,
// PaneToolWindow, PaneLocation) and its events.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
    public enum PaneLocation
    {
        Unknown,
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        Document,
        Floating,
        FloatingOnly,
        Unpinned
    }

    public enum PaneNavigationOrder
    {
        ActivationOrder,
        VisibleOrder
    }

    /// <summary>A pane showing one view, with a header.</summary>
    public class ContentPane : HeaderedContentControl
    {
    }

    /// <summary>Panes side by side; the panes are its logical children.</summary>
    public class SplitPane : FrameworkElement
    {
        private readonly ObservableCollection<FrameworkElement> panes = new ObservableCollection<FrameworkElement>();

        public SplitPane()
        {
            panes.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                    foreach (FrameworkElement pane in e.OldItems)
                        RemoveLogicalChild(pane);
                if (e.NewItems != null)
                    foreach (FrameworkElement pane in e.NewItems)
                        AddLogicalChild(pane);
            };
        }

        public ObservableCollection<FrameworkElement> Panes
        {
            get { return panes; }
        }

        protected override System.Collections.IEnumerator LogicalChildren
        {
            get { return panes.GetEnumerator(); }
        }
    }

    /// <summary>Panes shown as tabs.</summary>
    public class TabGroupPane : TabControl
    {
    }

    /// <summary>A floating window of the dock manager.</summary>
    public class ToolWindow : ContentControl
    {
        public static readonly DependencyProperty ResizeModeProperty = DependencyProperty.Register(
            "ResizeMode", typeof(ResizeMode), typeof(ToolWindow), new FrameworkPropertyMetadata(ResizeMode.CanResize));

        public ResizeMode ResizeMode
        {
            get { return (ResizeMode)GetValue(ResizeModeProperty); }
            set { SetValue(ResizeModeProperty, value); }
        }
    }

    /// <summary>The floating window that holds a SplitPane of the dock manager.</summary>
    public class PaneToolWindow : ToolWindow
    {
    }

    /// <summary>Hosts the panes; reports the active pane, floating windows loading and panes starting to be dragged.</summary>
    public class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty ActivePaneProperty = DependencyProperty.Register(
            "ActivePane", typeof(ContentPane), typeof(XamDockManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((XamDockManager)d).OnActivePaneChanged((ContentPane)e.OldValue, (ContentPane)e.NewValue)));

        public static readonly RoutedEvent ActivePaneChangedEvent = EventManager.RegisterRoutedEvent(
            "ActivePaneChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<ContentPane>), typeof(XamDockManager));

        private readonly ObservableCollection<SplitPane> panes = new ObservableCollection<SplitPane>();

        public ObservableCollection<SplitPane> Panes
        {
            get { return panes; }
        }

        public ContentPane ActivePane
        {
            get { return (ContentPane)GetValue(ActivePaneProperty); }
            set { SetValue(ActivePaneProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<ContentPane> ActivePaneChanged
        {
            add { AddHandler(ActivePaneChangedEvent, value); }
            remove { RemoveHandler(ActivePaneChangedEvent, value); }
        }

        public event EventHandler<PaneDragStartingEventArgs> PaneDragStarting;

        public event EventHandler<PaneToolWindowEventArgs> ToolWindowLoaded;

        protected virtual void OnActivePaneChanged(ContentPane oldPane, ContentPane newPane)
        {
            RaiseEvent(new RoutedPropertyChangedEventArgs<ContentPane>(oldPane, newPane, ActivePaneChangedEvent));
        }

        /// <summary>Asks the subscribers whether the panes may be dragged; false when one cancels.</summary>
        protected internal virtual bool OnPaneDragStarting(PaneDragStartingEventArgs e)
        {
            PaneDragStarting?.Invoke(this, e);
            return !e.Cancel;
        }

        protected virtual void OnToolWindowLoaded(PaneToolWindowEventArgs e)
        {
            ToolWindowLoaded?.Invoke(this, e);
        }
    }
}

namespace Infragistics.Windows.DockManager.Events
{
    public class PaneDragStartingEventArgs : CancelEventArgs
    {
        public PaneDragStartingEventArgs(ReadOnlyCollection<ContentPane> panes)
        {
            Panes = panes;
        }

        public ReadOnlyCollection<ContentPane> Panes { get; private set; }
    }

    public class PaneToolWindowEventArgs : EventArgs
    {
        public PaneToolWindowEventArgs(PaneToolWindow window)
        {
            Window = window;
        }

        public PaneToolWindow Window { get; private set; }
    }
}
