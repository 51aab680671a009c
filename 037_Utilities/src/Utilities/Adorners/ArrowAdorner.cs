/*
 * Draws a small filled dark-orange triangle pointing up, down, left or right. The constructor
 * picks a 7-unit base triangle for the type, enlarges it by the scale factor, and computes a
 * margin that centres it across the arrow's axis next to an anchor. SetPosition supplies the
 * anchor, and OnRender adds vertex, margin and anchor for each point.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Utilities.Adorners
{
    public class ArrowAdorner : ContentAdorner
    {
        /// <summary>
        /// The three triangle vertices in local units, fixed after construction.
        /// </summary>
        private Point[] _points;
        /// <summary>
        /// Shift added to every vertex so the arrow lines up with the anchor; computed once per
        /// type.
        /// </summary>
        private Point _margin;

        /// <summary>
        /// Anchor set by SetPosition; zero until it is called.
        /// </summary>
        private double _offsetX;
        private double _offsetY;

        public ArrowAdorner(UIElement adornedElement, AdornerLayer adornerLayer, AdornerType type, double scale) : base(adornerLayer, adornedElement)
        {
            _points = new Point[3];
            _margin = new Point();

            _contentPresenter.Opacity = 1.0;
            // Vertices and margin depend only on type and scale, so they are computed once here
            // rather than on every render.
            ConstructPolygonPoints(type, scale);
        }

        /// <summary>
        /// For UpArrow with scale 2, the points become (5.25,0), (10.5,10.5) and (0,10.5); margin X
        /// of -5.25 puts the tip on the anchor's x, and margin Y of 0.5 puts it half a unit below
        /// the anchor.
        /// </summary>
        private void ConstructPolygonPoints(AdornerType adornerType, double scale)
        {
            switch (adornerType)
            {
                case AdornerType.UpArrow:
                    _points[0] = new Point(3.5, 0);
                    _points[1] = new Point(7, 7);
                    _points[2] = new Point(0, 7);

                    ApplyScale(scale);

                    _margin.X = -((_points[1].X - _points[2].X) / 2);
                    _margin.Y = 1 / scale;

                    break;
                case AdornerType.DownArrow:
                    _points[0] = new Point(0, 0);
                    _points[1] = new Point(3.5, 7);
                    _points[2] = new Point(7, 0);

                    ApplyScale(scale);

                    // The tip is vertex 1, so subtracting its Y puts the tip exactly on the anchor
                    // with the body above it.
                    _margin.X = -((_points[2].X - _points[0].X) / 2);
                    _margin.Y = -_points[1].Y;

                    break;
                case AdornerType.LeftArrow:
                    _points[0] = new Point(7, 0);
                    _points[1] = new Point(0, 3.5);
                    _points[2] = new Point(7, 7);

                    ApplyScale(scale);

                    // LeftArrow mirrors UpArrow: the tip sits 1/scale to the right of the anchor,
                    // centred vertically.
                    _margin.X = 1 / scale;
                    _margin.Y = -((_points[2].Y - _points[0].Y) / 2);

                    break;
                case AdornerType.RightArrow:
                    _points[0] = new Point(0, 0);
                    _points[1] = new Point(7, 3.5);
                    _points[2] = new Point(0, 7);

                    ApplyScale(scale);

                    // RightArrow mirrors DownArrow: the tip lands on the anchor with the body to
                    // its left.
                    _margin.X = -_points[1].X;
                    _margin.Y = -((_points[2].Y - _points[0].Y) / 2);

                    break;
                default:
                    // Any other AdornerType is rejected, so every instance is one of the four
                    // arrows.
                    throw new InvalidOperationException("Expected Arrow Type but got " + adornerType.ToString());
            }

        }

        /// <summary>
        /// Multiplies each coordinate by 1 + 1/scale: scale 1 doubles the shape, scale 2 makes it
        /// 1.5 times as large, and large scales approach the base 7 units. Scale must be non-zero,
        /// since 0 gives infinities and, for zero coordinates, NaN.
        /// </summary>
        private void ApplyScale(double scale)
        {
            for(var i = 0; i < _points.Length; ++i)
            {
                _points[i].X += _points[i].X / scale;
                _points[i].Y += _points[i].Y / scale;
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Works on a copy so that repeated renders do not accumulate the margin and anchor
            // into the stored vertices.
            var renderPoints = new Point[_points.Length];
            for (var i = 0; i < _points.Length; ++i)
            {
                renderPoints[i].X = _points[i].X + _margin.X + _offsetX;
                renderPoints[i].Y = _points[i].Y + _margin.Y + _offsetY;
            }

            StreamGeometry streamGeometry = new StreamGeometry();
            using (var geometryContext = streamGeometry.Open())
            {
                // The figure is filled and closed, so the edge back to vertex 0 is added without a
                // third PolyLineTo point.
                geometryContext.BeginFigure(renderPoints[0], true, true);
                var points = new PointCollection() { renderPoints[1], renderPoints[2] };
                geometryContext.PolyLineTo(points, true, true);
            }

            // Frozen geometry is read-only and cheaper to render.
            streamGeometry.Freeze();

            // No pen is passed, so the triangle is filled with no outline.
            drawingContext.DrawGeometry(Brushes.DarkOrange, null, streamGeometry); 
        }

        /// <summary>
        /// Sets the starting location.  For example, a Left Adorner's start position should be directly to the left of the element.
        /// </summary>
        public void SetPosition(double x, double y)
        {
            // Only stores the anchor; the triangle moves on the next render.
            _offsetX = x;
            _offsetY = y;
        }
    }
}
