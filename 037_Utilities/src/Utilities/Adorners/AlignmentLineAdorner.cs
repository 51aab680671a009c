/*
 * Draws a dashed straight line between two points on the adorner layer, using configurable
 * thickness, opacity and colour. SetPosition only stores the endpoints, so the line shows them on
 * the next render pass.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

using Foundation.Interfaces;

namespace Utilities.Adorners
{
    public class AlignmentLineAdorner : ContentAdorner
    {
        public double LineThickness { get; set; } = 0.85;
        public double LineOpacity { get; set; } = 0.8;
        public Color LineColor { get; set; } = Colors.GhostWhite;

        private Point _end;
        private Point _start;

        public AlignmentLineAdorner(UIElement adornedElement, AdornerLayer adornerLayer) : base(adornerLayer, adornedElement)
        {
            _contentPresenter.Opacity = 1;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The pen is rebuilt on every render, so changes to the three line properties take
            // effect on the next render.
            var pen = new Pen(new SolidColorBrush(LineColor) { Opacity = LineOpacity }, LineThickness);
            // Dash and gap lengths and the offset are in units of pen thickness, so each is 3
            // times the thickness; freezing the style lets WPF skip change tracking.
            var dashStyle = new DashStyle(new double[] { 3, 3 }, 3);
            dashStyle.Freeze();
            pen.DashStyle = dashStyle;
            drawingContext.DrawLine(pen, _start, _end);
        }

        public void SetPosition(Point start, Point end)
        {
            _start = start;
            _end = end;
        }
    }
}
