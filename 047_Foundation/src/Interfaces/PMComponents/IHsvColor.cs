/*
 * Declares conversions between WPF colors and hue, saturation and value forms.
 */
using System.Windows;
using System.Windows.Media;

namespace Foundation.Interfaces.PMComponents
{
    public interface IHsvColor
    {
        HsvColor FromColor(Color c);
        /// <summary>
        /// Builds a color from separate hue, saturation and value components.
        /// </summary>
        Color ToColor(double h, double s, double v);
        (double hue, double sat, double val) ColorToHsv(Color color);
    }
}
