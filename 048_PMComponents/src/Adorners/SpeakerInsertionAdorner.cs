/*
 * Draws a thick bar between StartPoint and EndPoint, capped by a filled circle of radius 20 at
 * each end, all in the theme's SelectionBrush. The points are plain fields, so setting them does
 * not re-render the adorner by itself.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace PMComponents.Adorners
{
	public class SpeakerInsertionAdorner : Adorner
	{
		public Point StartPoint;
		public Point EndPoint;

		public SpeakerInsertionAdorner(UIElement adornedElement) : base(adornedElement)
		{
			IsHitTestVisible = false;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			var rend = new Rect(AdornedElement.DesiredSize);

			var kul = Utilities.WpfThemesResource.Kaxaml["SelectionBrush"] as SolidColorBrush;
			var myPen = new System.Windows.Media.Pen(kul, 5);
			double ellipseSize = 20;
			// The bar is drawn with a 20-wide pen, half the diameter of the end circles.
			var myPen2 = new System.Windows.Media.Pen(kul, 20);

			drawingContext.DrawEllipse(kul, myPen, StartPoint, ellipseSize, ellipseSize); //starting point circle
			drawingContext.DrawLine(myPen2, StartPoint, EndPoint); //draw a line
			drawingContext.DrawEllipse(kul, myPen, EndPoint, ellipseSize, ellipseSize); //end of line circle
		}
	}
}
