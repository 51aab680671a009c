using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Foundation.Interfaces;
using Utilities.Adorners;

namespace Utilities.Canvases
{
    /// <summary>
    /// The venue surface: a canvas shown at Scale (changes are animated; IsBusyInZoomingAnimation
    /// is set meanwhile so meters can skip redrawing), onto which venue items (a List&lt;IMovable&gt;
    /// in the drag data) are dragged. While they are dragged it draws drag and alignment adorners
    /// and snaps to neighbouring items through ZoomDragCanvasAdornerHelper; a drop the surface's
    /// handlers leave unhandled moves each item by the drag plus the snap. Its DataContext is the
    /// surface view model (ISurface).
    /// </summary>
    public class ZoomDragCanvas : Canvas
    {
        public static readonly DependencyProperty FitToGridProperty =
            DependencyProperty.Register(nameof(FitToGrid), typeof(bool), typeof(ZoomDragCanvas), new PropertyMetadata(false));

        private static int _zoomAnimations;
        private readonly ScaleTransform _scaleTransform = new ScaleTransform(1, 1);
        private readonly ZoomDragCanvasAdornerHelper _adornerHelper;
        private double _scale = 1;
        private Point _dragStart;

        public ZoomDragCanvas()
        {
            LayoutTransform = _scaleTransform;
            AllowDrop = true;
            _adornerHelper = new ZoomDragCanvasAdornerHelper(this);
        }

        public static bool IsBusyInZoomingAnimation => _zoomAnimations > 0;

        public bool FitToGrid
        {
            get => (bool)GetValue(FitToGridProperty);
            set => SetValue(FitToGridProperty, value);
        }

        public double Scale
        {
            get => _scale;
            set
            {
                _scale = value;
                var animation = new DoubleAnimation(value, TimeSpan.FromMilliseconds(200));
                _zoomAnimations++;
                animation.Completed += (s, e) => _zoomAnimations--;
                _scaleTransform.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
                _scaleTransform.BeginAnimation(ScaleTransform.ScaleYProperty, new DoubleAnimation(value, TimeSpan.FromMilliseconds(200)));
            }
        }

        public bool IsCtrlKeyDown => (Keyboard.Modifiers & ModifierKeys.Control) != 0;

        public bool IsShiftKeyDown => (Keyboard.Modifiers & ModifierKeys.Shift) != 0;

        public bool GetFitTogridValue() => FitToGrid;

        private ISurface Surface => DataContext as ISurface;

        private Vector Origin => Surface?.OffsetFromOrigin ?? new Vector();

        /// <summary>
        /// The visible part of the surface in item coordinates (the canvas's own plus the surface's
        /// offset from its origin): the scroll viewer's viewport when there is one, else the canvas.
        /// </summary>
        public Rect GetCurrentViewPort()
        {
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            while (parent != null && !(parent is ScrollViewer))
                parent = VisualTreeHelper.GetParent(parent);
            var viewPort = parent is ScrollViewer sv
                ? new Rect(sv.HorizontalOffset / _scale, sv.VerticalOffset / _scale, sv.ViewportWidth / _scale, sv.ViewportHeight / _scale)
                : new Rect(RenderSize);
            viewPort.Offset(Origin);
            return viewPort;
        }

        /// <summary>
        /// Where the item's drag adorner goes in canvas coordinates: its place before the drag moved
        /// by how far the mouse has moved since the drag began.
        /// </summary>
        public Point FindAdornerPositionForItem(IContainerViewModel item, DragEventArgs e)
        {
            Vector moved = e.GetPosition(this) - _dragStart;
            return new Point(item.Location.X + item.OffsetFromContainer.X - Origin.X + moved.X,
                             item.Location.Y + item.OffsetFromContainer.Y - Origin.Y + moved.Y);
        }

        /// <summary>
        /// The template the item is drawn with while dragged: the data template for its type found
        /// in the resources above the canvas.
        /// </summary>
        public DataTemplate ProvideDragDropTemplate(object item)
            => TryFindResource(new DataTemplateKey(item.GetType())) as DataTemplate;

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _dragStart = e.GetPosition(this);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (Surface != null && e.Data.GetDataPresent(typeof(List<IMovable>)))
                _adornerHelper.DrawAdorners(Surface, e);
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            _adornerHelper.ClearAllAdorners();
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            Vector moved = e.GetPosition(this) - _dragStart + (Vector)_adornerHelper.GetSnappedDelta();
            var items = e.Data.GetData(typeof(List<IMovable>)) as List<IMovable>;
            // The surface's own Drop handlers run after this one and read the drag adorners, so
            // the adorners are cleared, and a drop none of them handled is moved, once the event
            // is over.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                _adornerHelper.ClearAllAdorners();
                if (e.Handled || items == null)
                    return;
                foreach (var item in items.OfType<IVenueObject>())
                    ((IMovable)item).Location = item.Location + moved;
            }));
        }

        /// <summary>
        /// The drag adorner highest on the canvas, where a dropped group's top lands; null when
        /// nothing is being dragged.
        /// </summary>
        public DragAdorner GetTopMostDragAdorner() => _adornerHelper.GetTopMostDragAdorner();

        /// <summary>Deselects the item on the canvas whose view model has that key.</summary>
        public void DeselectItemByKey(IVenueElementKey key)
        {
            foreach (FrameworkElement child in Children.OfType<FrameworkElement>())
            {
                IVenueObject item = child.DataContext as IVenueObject;
                if (item != null && Equals(item.Key, key))
                    item.IsSelected = false;
            }
        }
    }
}
