/*
 * Holds the labelling and drawing settings for one measurement curve, and Clone returns another
 * IMeasurementInfo.
 */
using System.Drawing;
using System.Windows.Media;

namespace Foundation.Interfaces
{
    public interface IMeasurementInfo
    {
        string GroupName { get; set; }
        string Name { get; set; }
        LastOperation LastOperationDone { get; set; }

        // Color of the curve
        System.Windows.Media.Color Color { get; set; }
        /// <summary>
        /// DrawableColor is read-only and gives a System.Drawing colour beside the settable WPF
        /// Color.
        /// </summary>
        System.Drawing.Color DrawableColor { get; }

        // The thickness of the line
        int GraphLineThickness { get; set; }
        bool? IsInverted { get; set; }
        float Offset { get; set; }
        IMeasurementInfo Clone();
    }
}
