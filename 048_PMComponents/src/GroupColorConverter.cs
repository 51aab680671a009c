/*
 * Turns a color value into a SolidColorBrush and always returns a brush, Transparent when nothing
 * usable results.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;
using Foundation;

namespace PMComponents
{
    [ValueConversion(typeof(string), typeof(SolidColorBrush))]
    public class GroupColorConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SolidColorBrush solidColorBrush = null;
            try
            {
                if (value != null)
                {
                    // BrushConverter throws on an unparseable value, and the catch handles that. A
                    // value that converts to a brush that is not a SolidColorBrush also ends up
                    // Transparent.
                    solidColorBrush =new BrushConverter().ConvertFrom(value) as SolidColorBrush;
                }
                else if (parameter != null)
                {
                    // The parameter is used only when the value is null, and only if it is already
                    // a SolidColorBrush.
                    solidColorBrush = parameter as SolidColorBrush;
                }
            }
            catch
            {
                solidColorBrush = null;
            }
            finally
            {
                if (solidColorBrush == null)
                {
                    solidColorBrush = Brushes.Transparent;
                }
            }
            return solidColorBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
           
            // The binding is one-way; no value is written back.
            return Binding.DoNothing;
        }
    }
}
