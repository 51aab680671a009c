/*
 * Turns drags over the attached element into saturation (left to right, 0 to 1) and value (bottom
 * to top, 0 to 1) for a given hue, and keeps a thumb and a background fill in step. A left-button
 * press captures the mouse, and each move while dragging calls UpdateFromPoint, which sets
 * Saturation and Value. Changes to Saturation or Value reposition and recolour the thumb, while a
 * Hue change also rebuilds the background brush for that hue. On Loaded both are drawn once,
 * because element sizes are only known after layout.
 */
using Caliburn.Micro;
using Foundation.Interfaces.PMComponents;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Utilities.Behaviors
{
    // Attach to the backgroundGrid (frame element). This behavior listens for mouse events
    // and updates dependency properties on the behavior so the view can bind to Hue/Saturation/Value.
    public class DraggableEllipseBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Unlike Saturation and Value, this is one-way by default, since the behavior only reads
        /// Hue and never sets it.
        /// </summary>
        public static readonly DependencyProperty HueProperty = DependencyProperty.Register(
            nameof(Hue), typeof(double), typeof(DraggableEllipseBehavior), new PropertyMetadata(0.0, OnHueChanged));

        /// <summary>
        /// Two-way by default, so values set during a drag flow back to bound sources; both start
        /// at 1.0, which puts the thumb at the top-right corner.
        /// </summary>
        public static readonly DependencyProperty SaturationProperty = DependencyProperty.Register(
            nameof(Saturation), typeof(double), typeof(DraggableEllipseBehavior),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSatValChanged));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(double), typeof(DraggableEllipseBehavior),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSatValChanged));

        public static readonly DependencyProperty BackgroundTargetProperty = DependencyProperty.Register(
            nameof(BackgroundTarget), typeof(FrameworkElement), typeof(DraggableEllipseBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Placed with Canvas.Left and Canvas.Top, so it only moves inside a Canvas; if it is a
        /// Shape, its fill shows the current colour.
        /// </summary>
        public static readonly DependencyProperty ThumbTargetProperty = DependencyProperty.Register(
            nameof(ThumbTarget), typeof(FrameworkElement), typeof(DraggableEllipseBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Set by a left-button press and cleared on release; MouseMove updates only while it is
        /// true.
        /// </summary>
        bool _isDragging;
        public double Hue
        {
            get => (double)GetValue(HueProperty);
            set => SetValue(HueProperty, value);
        }

        public double Saturation
        {
            get => (double)GetValue(SaturationProperty);
            set => SetValue(SaturationProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public Shape BackgroundTarget
        {
            get => (Shape)GetValue(BackgroundTargetProperty);
            set => SetValue(BackgroundTargetProperty, value);
        }

        public FrameworkElement ThumbTarget
        {
            get => (FrameworkElement)GetValue(ThumbTargetProperty);
            set => SetValue(ThumbTargetProperty, value);
        }

        private static void OnSatValChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var b = (DraggableEllipseBehavior)d;
            b.UpdateThumb();
        }

        /// <summary>
        /// Hue affects both the background and the thumb colour, whereas Saturation and Value only
        /// affect the thumb.
        /// </summary>
        private static void OnHueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var b = (DraggableEllipseBehavior)d;
            b.UpdateBackground();
            b.UpdateThumb();
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove += AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp += AssociatedObject_MouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove -= AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObject_MouseLeftButtonUp;
            base.OnDetaching();
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateBackground();
            UpdateThumb();
        }

        private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isDragging = true;
            // Capture keeps moves and the release arriving after the pointer leaves the element,
            // so dragging past an edge pins the point to the nearest edge.
            AssociatedObject.CaptureMouse();
            var pos = e.GetPosition(AssociatedObject);
            UpdateFromPoint(pos);
        }

        private void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isDragging) return;
            var pos = e.GetPosition(AssociatedObject);
            UpdateFromPoint(pos);
        }

        private void AssociatedObject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isDragging)
            {
                _isDragging = false;
                AssociatedObject.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Clamps the point into the element and then normalises it. For example, a width of 200, a
        /// height of 100 and a point at (50, 25) give Saturation 0.25 and Value 0.75, and any point
        /// above the top edge gives Value 1.
        /// </summary>
        private void UpdateFromPoint(Point p)
        {
            // At least 1, so an unmeasured element cannot cause a division by zero.
            double w = Math.Max(1, AssociatedObject.ActualWidth);
            double h = Math.Max(1, AssociatedObject.ActualHeight);

            double x = Math.Max(0, Math.Min(w, p.X));
            double y = Math.Max(0, Math.Min(h, p.Y));

            Saturation = x / w;
            Value = 1.0 - (y / h);

            // Called directly because WPF skips the change callback when a new value equals the
            // old one, so the thumb is still refreshed in that case.
            UpdateThumb();
        }

        private void UpdateBackground()
        {
            if (BackgroundTarget == null) return;

            // Build two square-ish gradient brushes: white->hueColor (horizontal) and transparent->black (vertical)
            var hueColor = IoC.Get<IHsvColor>().ToColor(Hue, 1.0, 1.0);

            var white = Colors.White;
            var hue = hueColor;

            // Horizontal layer: white at the left edge to the full hue at the right, matching
            // Saturation rising from left to right.
            var gh = new LinearGradientBrush();
            gh.StartPoint = new Point(0, 0);
            gh.EndPoint = new Point(1, 0);
            gh.GradientStops.Add(new GradientStop(white, 0.0));
            gh.GradientStops.Add(new GradientStop(hue, 1.0));

            // Vertical layer: transparent at the top to opaque black at the bottom, darkening as
            // Value falls toward the bottom.
            var gv = new LinearGradientBrush();
            gv.StartPoint = new Point(0, 0);
            gv.EndPoint = new Point(0, 1);
            gv.GradientStops.Add(new GradientStop(Color.FromArgb(0,0,0,0), 0.0));
            gv.GradientStops.Add(new GradientStop(Color.FromArgb(255,0,0,0), 1.0));

            var container = new Grid() { Width = Math.Max(1, AssociatedObject.ActualWidth), Height = Math.Max(1, AssociatedObject.ActualHeight) };
            var r1 = new Rectangle() { Fill = gh, Width = AssociatedObject.ActualWidth, Height = AssociatedObject.ActualHeight };
            var r2 = new Rectangle() { Fill = gv, Width = AssociatedObject.ActualWidth, Height = AssociatedObject.ActualHeight };
            // The second child draws over the first, so the black overlay shades the white-to-hue
            // layer.
            container.Children.Add(r1);
            container.Children.Add(r2);

            // A VisualBrush paints the two-layer grid into the target's fill; the brush is rebuilt
            // on Loaded and on every Hue change.
            BackgroundTarget.Fill = new VisualBrush(container);
        }

        private void UpdateThumb()
        {
            if (ThumbTarget == null) return;

            double w = Math.Max(1, AssociatedObject.ActualWidth);
            double h = Math.Max(1, AssociatedObject.ActualHeight);

            double x = Saturation * w;
            double y = (1.0 - Value) * h;

            // Falls back to the declared Width and Height while the thumb has not yet been laid
            // out.
            double tw = ThumbTarget.ActualWidth > 0 ? ThumbTarget.ActualWidth : ThumbTarget.Width;
            double th = ThumbTarget.ActualHeight > 0 ? ThumbTarget.ActualHeight : ThumbTarget.Height;

            // Centres the thumb on the point and clamps it inside the element. With a width of 200
            // and a thumb width of 10, Saturation 0.5 gives a left of 95, and Saturation 1 gives
            // 195, which is clamped to 190.
            double left = Math.Max(0, Math.Min(w - tw, x - tw / 2.0));
            double top = Math.Max(0, Math.Min(h - th, y - th / 2.0));

            Canvas.SetLeft(ThumbTarget, left);
            Canvas.SetTop(ThumbTarget, top);

            // also update thumb fill if it's a shape
            var hsv = IoC.Get<IHsvColor>();
            if (ThumbTarget is Shape shape)
            {
                // The fill uses the current hue, saturation and value together, so it matches the
                // colour under the thumb's centre.
                var col = hsv.ToColor(Hue, Saturation, Value);
                shape.Fill = new SolidColorBrush(col);
            }
        }
    }
}
