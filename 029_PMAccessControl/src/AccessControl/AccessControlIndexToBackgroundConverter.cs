/*
 * Maps an integer to one of two fixed grey brushes so alternating indexes get striped backgrounds:
 * odd values get the darker brush, while even values and non-integers get the lighter one.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace AccessControl
{
    public class AccessControlIndexToBackgroundConverter : IValueConverter
    {
        static readonly SolidColorBrush EVEN = new SolidColorBrush(Color.FromArgb(0xff, 83, 83, 83));
        static readonly SolidColorBrush ODD = new SolidColorBrush(Color.FromArgb(0xff, 71, 71, 71));

        /// <summary>
        /// Freezing makes the shared static brushes read-only, so every converter instance can hand
        /// out the same brush objects.
        /// </summary>
        public AccessControlIndexToBackgroundConverter()
        {
            EVEN.Freeze();
            ODD.Freeze();
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is int)
            {
                // -3 % 2 is -1, which is non-zero, so negative odd values are also treated as odd.
                if ((int)value % 2 != 0)
                {
                    return ODD;
                }
                return EVEN;
            }
            return EVEN;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
