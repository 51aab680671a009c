using System.Windows;
using System.Windows.Controls;

namespace RalreRex.Views
{
    /// <summary>
    /// Hosts a QMeterMapViewModel's shared meter bitmap. Callers add the bitmap to Container;
    /// XPosition shifts the map horizontally.
    /// </summary>
    public class QMeterMap : UserControl
    {
        public QMeterMap()
        {
            Container = new Grid();
            Content = Container;
        }

        public Grid Container { get; private set; }

        public double XPosition
        {
            get { return Container.Margin.Left; }
            set { Container.Margin = new Thickness(value, 0, 0, 0); }
        }
    }
}
