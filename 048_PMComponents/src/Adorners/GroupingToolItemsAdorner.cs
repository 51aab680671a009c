/*
 * Draws one light-blue line, five units thick, from StartPoint to EndPoint over the adorned
 * element. Hit testing is off, so mouse input passes through to the element beneath.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace PMComponents.Adorners
{
	public class GroupingToolItemsAdorner : Adorner
	{
		public Point StartPoint;
		public Point EndPoint;

		public GroupingToolItemsAdorner(UIElement adornedElement) : base(adornedElement)
		{
			IsHitTestVisible = false;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			var rend = new Rect(AdornedElement.DesiredSize);

			var pen = new System.Windows.Media.Pen(new SolidColorBrush(Color.FromRgb(200, 227, 247)), 5);
			drawingContext.DrawLine(pen, StartPoint, EndPoint); //draw a line
		}
	}
}
