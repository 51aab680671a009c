using System.Linq;
using System.Globalization;
using System.Windows.Media;
using Foundation.Interfaces;

namespace PMComponents
{
    /// <summary>
    /// Low, medium, high, and disconnected colors for per-amp thermal telemetry status (VenueDevice).
    /// </summary>
    /// <remarks>
    /// Bar thresholds: below 75% = green, below 90% = amber, else red.
    /// Disconnected uses <see cref="NoneStatusColor"/>.
    /// </remarks>
    public static class ThermalStatusPalette
    {
        public static Color NoneStatusColor { get { return NoValueColor; } }

        /// <summary>
        /// Both limits are exclusive upper bounds: 74.9 gives green, 75 and 89.9 give amber, 90
        /// gives red.
        /// </summary>
        private const double LowMaxPercent = 75.0;
        private const double MedMaxPercent = 90.0;

        private static readonly Color LowStatusColor = Colors.Green;
        private static readonly Color MedStatusColor = Colors.Orange;
        private static readonly Color HighStatusColor = Colors.Red;
        private static readonly Color NoValueColor = Colors.DarkGray;

        /// <summary>
        /// The brushes are frozen, so the same shared instances can be handed to any caller without
        /// being changed.
        /// </summary>
        private static readonly Brush LowStatusBrush = CreateFrozenBrush(LowStatusColor);
        private static readonly Brush MedStatusBrush = CreateFrozenBrush(MedStatusColor);
        private static readonly Brush HighStatusBrush = CreateFrozenBrush(HighStatusColor);
        /// <summary>Brush for disconnected per-amp status (see <see cref="NoneStatusColor"/> on the palette class).</summary>
        public static readonly Brush NoneStatusBrush = CreateFrozenBrush(NoValueColor);

        public static Color ColorForPercent(double percent)
        {
            if (percent < LowMaxPercent)
                return LowStatusColor;
            if (percent < MedMaxPercent)
                return MedStatusColor;
            return HighStatusColor;
        }

        public static Brush BrushForPercent(double percent)
        {
            if (percent < LowMaxPercent)
                return LowStatusBrush;
            if (percent < MedMaxPercent)
                return MedStatusBrush;
            return HighStatusBrush;
        }

        /// <summary>
        /// Maps normalized telemetry position (0–1) to a percent value.
        /// </summary>
        /// <remarks>
        /// Prefers the state variable's unit string when it parses as a finite number,
        /// otherwise falls back to position * 100.
        /// </remarks>
        public static double PercentForPosition(double position, IDeviceStateVariable sv)
        {
            var fallbackPercent = position * 100.0;
            if (sv == null)
            {
                return fallbackPercent;
            }

            double parsedPercent;
            // The unit string is parsed with the invariant culture; for example, a position of
            // 0.42 falls back to 42 when the string does not parse.
            var unitString = sv.UnitPosToString(position, sv.UnitType, sv.UnitStringFormat, true);
            if (double.TryParse(unitString, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedPercent))
            {
                // NaN and infinity can parse successfully, so they are rejected here to keep the
                // color thresholds meaningful.
                if (!double.IsNaN(parsedPercent) && !double.IsInfinity(parsedPercent))
                {
                    return parsedPercent;
                }
            }

            return fallbackPercent;
        }

        private static Brush CreateFrozenBrush(Color color)
        {
            var solidColor = new SolidColorBrush(color);
            solidColor.Freeze();
            return solidColor;
        }
    }
}
