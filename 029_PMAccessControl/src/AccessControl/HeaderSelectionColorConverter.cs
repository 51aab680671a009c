/*
 * Chooses a header's background from a theme dictionary, based on two bound booleans. Selection
 * takes priority over mouse-over, and malformed input falls back to the plain background.
 * GetBooleanValues validates and unpacks the inputs before Convert picks a key.
 */
using System;
using System.Windows.Data;

namespace AccessControl
{
    public class HeaderSelectionColorConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool isSelected;
            bool isMouseOver;

            // Any count other than two, or a non-bool entry, takes this fallback.
            if (!GetBooleanValues(values, out isSelected, out isMouseOver))
            {
                return Utilities.WpfThemesResource.Kaxaml["Background"];
            }

            // This is checked before mouse-over, so a selected header keeps its selected colour
            // while hovered.
            if (isSelected)
            {
                return Utilities.WpfThemesResource.Kaxaml["Selected"];
            }

            // An unselected header under the mouse gets this colour.
            if (isMouseOver)
            {
                return Utilities.WpfThemesResource.Kaxaml["MouseOver"];
            }

            return Utilities.WpfThemesResource.Kaxaml["Background"];
        }

        private bool GetBooleanValues(object[] values, out bool isSelected, out bool isMouseOver)
        {
            // Index 0 is selection and index 1 is mouse-over, so bindings must supply them in that
            // order; for example, {false, true} yields MouseOver.
            if (values.GetLength(0) == 2 &&
                values[0] is bool && values[1] is bool)
            {
                isSelected = (bool)values[0];
                isMouseOver = (bool)values[1];
                return true;
            }

            // Out parameters must be assigned on every path, even when the input is rejected.
            isSelected = false;
            isMouseOver = false;
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
