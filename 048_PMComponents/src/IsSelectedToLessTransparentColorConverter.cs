using System;
using System.Windows.Data;
using System.Windows.Media;

namespace PMComponents
{
    /// <summary>
    /// Despite the declared Color target, the result is always a brush: a tinted SolidColorBrush
    /// for true, Transparent for false, null or non-bool input.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(System.Windows.Media.Color))]
    public class IsSelectedToLessTransparentColorConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool && (bool) value)
            {
                // A new brush is created on every call, so each selected item gets its own
                // instance.
                return new SolidColorBrush(Utils.SelectedTransparentColor);
            }
            else
            {
                return Brushes.Transparent;
            }
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
