/*
 * Draws a rectangular border around a selected item on the adorner layer. SetupDeviceAdorner
 * copies the item's alignment bounds and shifts them by the given offset, and OnRender strokes
 * that rectangle with a pen built from the line properties.
 */
using System.Windows;
using System.Windows.Media;
using Foundation.Interfaces;
using Utilities.Canvases;
using System.Windows.Documents;

namespace Utilities.Adorners
{
    public class DeviceSelectionAdorner : ContentAdorner
    {
        public double LineThickness { get; set; } = 1.3;
        public double LineOpacity { get; set; } = 1.0;
        /// <summary>
        /// Color of the border.
        /// <para />WhiteSmoke by default.
        /// </summary>
        public Color LineColor { get; set; } = Colors.WhiteSmoke;

        private Rect _rectangle;

        public DeviceSelectionAdorner(UIElement adornedElement, AdornerLayer adornerLayer) : base(adornerLayer, adornedElement)
        {
            _contentPresenter.Opacity = 0.8;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var pen = new Pen(new SolidColorBrush(LineColor) { Opacity = LineOpacity }, LineThickness);
            // The brush argument is null, so only the outline is drawn and the inside stays
            // transparent.
            drawingContext.DrawRectangle(null, pen, _rectangle);
        }

        internal void SetupDeviceAdorner(IContainerViewModel item, Vector offsetFromOrigin)
        {
            // Width and height come from the bounds; only X and Y are replaced below.
            _rectangle = item.AlignmentRectangleBounds;
            // Subtracting the offset moves the item's coordinates to the origin the offset
            // describes; for example, an item with left 150 and an offset of 100 draws at X 50.
            _rectangle.X = item.LeftX() - offsetFromOrigin.X;
            _rectangle.Y = item.TopY() - offsetFromOrigin.Y;
        }
    }
}
