// Stands in for Infragistics.Windows.DockManager (XamDockManager, ContentPane, SplitPane, TabGroupPane,
// PaneToolWindow, PaneLocation) and its events.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// The Infragistics enum also has members that this stub lacks, among them DockedBottom.
    /// </summary>
    public enum PaneLocation
    {
        DockedLeft,
        DockedTop,
        DockedRight,
        Document,
        Floating,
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

    /// <summary>
    /// Hosts the panes: the pane that takes keyboard focus becomes the active pane, and dragging a pane with the
    /// mouse asks PaneDragStarting first (the stand-in does not move panes).
    /// </summary>
    public class XamDockManager : ContentControl
    {
        private Point? dragStart;
        public static readonly DependencyProperty ActivePaneProperty = DependencyProperty.Register(
            "ActivePane", typeof(ContentPane), typeof(XamDockManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((XamDockManager)d).OnActivePaneChanged((ContentPane)e.OldValue, (ContentPane)e.NewValue)));

        public static readonly RoutedEvent ActivePaneChangedEvent = EventManager.RegisterRoutedEvent(
            "ActivePaneChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<ContentPane>), typeof(XamDockManager));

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

        protected virtual void OnActivePaneChanged(ContentPane oldPane, ContentPane newPane)
        {
            RaiseEvent(new RoutedPropertyChangedEventArgs<ContentPane>(oldPane, newPane, ActivePaneChangedEvent));
        }

        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewGotKeyboardFocus(e);
            var pane = FindPane(e.NewFocus as DependencyObject);
            if (pane != null)
                ActivePane = pane;
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            dragStart = FindPane(e.OriginalSource as DependencyObject) != null ? e.GetPosition(this) : (Point?)null;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (dragStart == null || e.LeftButton != MouseButtonState.Pressed)
                return;
            var offset = e.GetPosition(this) - dragStart.Value;
            if (Math.Abs(offset.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(offset.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            dragStart = null;
            PaneDragStarting?.Invoke(this, new PaneDragStartingEventArgs());
        }

        private static ContentPane FindPane(DependencyObject element)
        {
            while (element != null && !(element is ContentPane))
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            return (ContentPane)element;
        }

        /// <summary>
        /// Nothing in this stub calls this method, so an override never runs; the Infragistics
        /// control calls it when a PaneToolWindow loads.
        /// </summary>
        protected virtual void OnToolWindowLoaded(PaneToolWindowEventArgs e)
        {
        }
    }
}

namespace Infragistics.Windows.DockManager.Events
{
    public class PaneDragStartingEventArgs : CancelEventArgs
    {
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
