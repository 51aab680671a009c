/*
 * Picks an icon brush from two bound flags, enabled then checked, using application resources that
 * each have a fixed fallback brush.
 */
using Foundation;
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
namespace PMComponents
{
    [ValueConversion(typeof(bool[]), typeof(Brush))] 
    public class IconBrushConverter:IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A wrong count or an unresolved binding gives the unchecked brush, or Transparent
            // when that resource is missing.
            if (values == null || values.Length != 2 || 
                values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return Application.Current.TryFindResource("SelectionBrush") ?? Brushes.Transparent;
            }
            
            try
            {
                // A null or non-bool value makes the cast throw, and the catch below returns the
                // same brush as an unresolved binding.
                bool isEnabled = (bool)values[0];
                bool isChecked = (bool)values[1];

                // Disabled takes precedence, so a disabled, checked icon still gets the disabled
                // brush.
                if (!isEnabled)
                {
                    return Application.Current.TryFindResource("ButtonDisabledForeGround") ?? Brushes.Gray;
                }
                else if (isChecked)
                {
                    return Application.Current.TryFindResource("SVGCheckedBrush") ?? Brushes.White;
                }
                else
                {
                    return Application.Current.TryFindResource("SelectionBrush") ?? Brushes.Blue;
                }
            }
            catch (Exception)
            {
                return Application.Current.TryFindResource("SelectionBrush") ?? Brushes.Transparent;
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning null means nothing is written back to the sources.
            return null;
        }
    }
}
