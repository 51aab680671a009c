using System.Windows;
using System.Windows.Media;

namespace GraphicsPlayground
{
    /// <summary>
    /// An element that shows one visual (for example a HostVisual filled on another thread) as
    /// its only child.
    /// </summary>
    public class VisualWrapper : FrameworkElement
    {
        private Visual _child;

        public Visual Child
        {
            get { return _child; }
            set
            {
                if (_child != null) RemoveVisualChild(_child);
                _child = value;
                if (_child != null) AddVisualChild(_child);
            }
        }

        protected override int VisualChildrenCount
        {
            get { return _child != null ? 1 : 0; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _child;
        }
    }
}
