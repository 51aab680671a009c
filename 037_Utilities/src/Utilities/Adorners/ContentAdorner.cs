using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Utilities.Adorners
{
    /// <summary>
    /// An adorner that adds itself to the given layer at once and shows a content presenter over
    /// the adorned element; subclasses draw in OnRender or fill the presenter. It lets mouse and
    /// drop events through. Detach takes it off the layer; repeating it does nothing.
    /// </summary>
    public class ContentAdorner : Adorner
    {
        protected readonly ContentPresenter _contentPresenter = new ContentPresenter();
        protected AdornerLayer _adornerLayer;

        public ContentAdorner(AdornerLayer adornerLayer, UIElement adornedElement) : base(adornedElement)
        {
            _adornerLayer = adornerLayer;
            IsHitTestVisible = false;
            AddVisualChild(_contentPresenter);
            _adornerLayer?.Add(this);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => _contentPresenter;

        protected override Size MeasureOverride(Size constraint)
        {
            _contentPresenter.Measure(constraint);
            return _contentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }

        public void Detach()
        {
            _adornerLayer?.Remove(this);
            _adornerLayer = null;
        }
    }
}
