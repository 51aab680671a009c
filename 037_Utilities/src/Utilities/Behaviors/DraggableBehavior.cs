/*
 * Turns vertical mouse drags on the attached element into a hue between 0 and 360, and keeps two
 * triangle markers at the matching height. A left-button press captures the mouse and maps the
 * pointer's Y to Hue, and moves keep doing so until the button is released. Every Hue change,
 * whether from a drag or from a binding, runs UpdateSelectors to move both triangles. On Loaded,
 * the gradient target gets a top-to-bottom hue brush and the markers get their first placement,
 * because ActualHeight is only known after layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Shapes;
using Caliburn.Micro;
using Foundation.Interfaces.PMComponents;

namespace Utilities.Behaviors
{
    // Attach to a frame element that contains the ColorBar canvas and triangles.
    // The behavior listens for mouse events and updates its dependency properties.
    public class DraggableBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Two-way by default, so a drag that sets Hue writes straight back to a bound source
        /// without Mode=TwoWay in the binding.
        /// </summary>
        public static readonly DependencyProperty HueProperty = DependencyProperty.Register(
            nameof(Hue), typeof(double), typeof(DraggableBehavior),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnHueChanged));

        public double Hue
        {
            get => (double)GetValue(HueProperty);
            set => SetValue(HueProperty, value);
        }

        /// <summary>
        /// Runs for both mouse-driven and bound changes; WPF calls it only when the new value
        /// differs from the old one.
        /// </summary>
        private static void OnHueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var b = (DraggableBehavior)d;
            b.UpdateSelectors();
        }

        // Shapes for the two triangle markers
        public static readonly DependencyProperty LeftTriangleProperty = DependencyProperty.Register(
            nameof(LeftTriangle), typeof(Shape), typeof(DraggableBehavior), new PropertyMetadata(null));
        /// <summary>
        /// Its parent sets the height that UpdateSelectors scales against, and its own height sizes
        /// both markers.
        /// </summary>
        public Shape LeftTriangle
        {
            get => (Shape)GetValue(LeftTriangleProperty);
            set => SetValue(LeftTriangleProperty, value);
        }

        public static readonly DependencyProperty RightTriangleProperty = DependencyProperty.Register(
            nameof(RightTriangle), typeof(Shape), typeof(DraggableBehavior), new PropertyMetadata(null));
        public Shape RightTriangle
        {
            get => (Shape)GetValue(RightTriangleProperty);
            set => SetValue(RightTriangleProperty, value);
        }

        // Element that will receive the generated gradient (the canvas rectangle)
        public static readonly DependencyProperty GradientTargetProperty = DependencyProperty.Register(
            nameof(GradientTarget), typeof(Shape), typeof(DraggableBehavior), new PropertyMetadata(null));
        /// <summary>
        /// Filled only from the Loaded handler; this property has no change callback, so assigning
        /// it later does not rebuild the brush.
        /// </summary>
        public Shape GradientTarget
        {
            get => (Shape)GetValue(GradientTargetProperty);
            set => SetValue(GradientTargetProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Loaded does the first paint because the ActualHeight values used by the layout math
            // are zero before the element is measured.
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove += AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp += AssociatedObject_MouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            // Removes the same four handlers that OnAttached added, so the element stops calling
            // into this behavior after detaching.
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseMove -= AssociatedObject_MouseMove;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObject_MouseLeftButtonUp;
            base.OnDetaching();
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // initial rendering of the gradient and triangle positions
            BuildGradient();
            UpdateSelectors();
        }

        /// <summary>
        /// True only between a left-button press and its release; MouseMove ignores the pointer
        /// otherwise.
        /// </summary>
        bool _isDragging;
        private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isDragging = true;
            // Capture keeps MouseMove and MouseLeftButtonUp arriving while the pointer is outside
            // the element, so a drag continues past the edges and the flag is still cleared on
            // release.
            AssociatedObject.CaptureMouse();
            var pos = e.GetPosition(AssociatedObject);
            SetHueFromPoint(pos);
        }

        private void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isDragging) return;
            var pos = e.GetPosition(AssociatedObject);
            SetHueFromPoint(pos);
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
        /// Maps Y linearly onto 0 to 360, with the top edge as 0; Y is clamped, so dragging above
        /// or below the element gives 0 or 360. Example: height 200 and Y 50 give a fraction of
        /// 0.25, so Hue is 90.
        /// </summary>
        private void SetHueFromPoint(Point p)
        {
            double x = 0;
            // At least 1, so a zero height before layout cannot cause a division by zero.
            double h = Math.Max(1, AssociatedObject.ActualHeight);
            double fraction = Math.Min(1.0, Math.Max(0.0, p.Y / h));
            x = fraction * 360.0;
            Hue = x;
        }

        private void BuildGradient()
        {
            if (GradientTarget == null) return;

            var lg = new LinearGradientBrush()
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(0, 1)
            };

            // Resolves the colour converter from the Caliburn.Micro container each time the brush
            // is built.
            var hsv = IoC.Get<IHsvColor>();
            // Thirteen stops at 0, 30 and so on up to 360, each at offset degrees/360, so the
            // brush runs top to bottom in the same direction that SetHueFromPoint maps Y.
            for (int stop = 0; stop <= 360; stop += 30)
            {
                var color = hsv.ToColor(stop, 1.0, 1.0);
                var p = new GradientStop(color, stop / 360.0);
                lg.GradientStops.Add(p);
            }

            GradientTarget.Fill = lg;
        }

        private void UpdateSelectors()
        {
            // The Hue callback can fire from a binding before the behavior is attached, when there
            // is no element to measure.
            if (AssociatedObject == null) return;

            // We position the two triangles relative to the same parent vertical center.
            // Expect the LeftTriangle and RightTriangle to be located relative to the same canvas container.
            var container = LeftTriangle?.Parent as FrameworkElement ?? AssociatedObject;
            double containerHeight = Math.Max(1, container.ActualHeight);
            // Hue is clamped to 0 to 360 and scaled to the container height; for example, Hue 180
            // in a 200-high container gives 100.
            double valuePx = Math.Max(0, Math.Min(360, Hue)) / 360.0 * containerHeight;

            // Both markers use the left triangle's height: its RenderSize first, then its
            // ActualHeight, and otherwise 10 when it is null or not yet laid out.
            double triHeight = LeftTriangle?.RenderSize.Height > 0 ? LeftTriangle.RenderSize.Height : (LeftTriangle?.ActualHeight > 0 ? LeftTriangle.ActualHeight : 10);
            double half = triHeight / 2.0;
            // Keeps the marker's centre at least half a marker from each edge. With a container
            // height of 200 and a marker height of 10, Hue 0 gives a top of 5 and a Canvas top of
            // 0, while Hue 180 gives a Canvas top of 95.
            double top = Math.Max(half, Math.Min(containerHeight - half, valuePx));

            // color triangles to a stable gray so they remain visible on the gradient
            var markerBrush = new SolidColorBrush(Colors.Gray);
            if (LeftTriangle != null)
            {
                // Canvas.Top only takes effect when the triangle's parent is a Canvas; subtracting
                // half the height puts the marker's centre at the value.
                Canvas.SetTop(LeftTriangle, Math.Round(top - half));
                LeftTriangle.Stroke = markerBrush;
                LeftTriangle.Fill = markerBrush;
            }
            if (RightTriangle != null)
            {
                Canvas.SetTop(RightTriangle, Math.Round(top - half));
                RightTriangle.Stroke = markerBrush;
                RightTriangle.Fill = markerBrush;
            }
        }
    }
}
