using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PMComponents.Views
{
    /// <summary>
    /// The view of one element on the venue surface: its content sits in MainBorder, the border
    /// the selection hit test starts from.
    /// </summary>
    public class VenueElement : UserControl
    {
        public VenueElement()
        {
            MainBorder = new Border();
            Content = MainBorder;
        }

        public Border MainBorder { get; private set; }

        /// <summary>
        /// The element under the point (relative to reference), or null when nothing is hit.
        /// </summary>
        public static UIElement VenueElementHitTest(UIElement reference, Point point)
        {
            HitTestResult result = VisualTreeHelper.HitTest(reference, point);
            return result != null ? result.VisualHit as UIElement : null;
        }
    }
}
