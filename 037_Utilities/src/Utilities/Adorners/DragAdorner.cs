using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Utilities.Adorners
{
    /// <summary>
    /// Shows a dragged item through its template, half see-through, at the position last given to
    /// SetPosition (in the adorned element's coordinates).
    /// </summary>
    public class DragAdorner : ContentAdorner
    {
        public DragAdorner(object data, DataTemplate template, UIElement adornedElement, AdornerLayer adornerLayer)
            : base(adornerLayer, adornedElement)
        {
            _contentPresenter.Content = data;
            _contentPresenter.ContentTemplate = template;
            _contentPresenter.Opacity = 0.5;
        }

        public Point Location { get; private set; }

        public void SetPosition(double x, double y)
        {
            Location = new Point(x, y);
            _adornerLayer?.Update(AdornedElement);
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            var result = new GeneralTransformGroup();
            result.Children.Add(base.GetDesiredTransform(transform));
            result.Children.Add(new TranslateTransform(Location.X, Location.Y));
            return result;
        }
    }
}
