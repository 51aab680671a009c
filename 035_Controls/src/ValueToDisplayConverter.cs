using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Controls
{
    /// <summary>
    /// Class to allow the conversion of a known value into a formatted string, and the reverse conversion of a formtted string to a known numeric value.
    /// </summary>
    public class ValueToDisplayConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets the collection of thresholds and associated formatters to be applied when converting a value to a string
        /// </summary>
        public CustomFormatterCollection ThresholdFormats { get; set; }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var actual = (double)value;
            CustomFormatter currentCollectionFormat = null;
            // This picks the largest threshold that does not exceed the value. For example, with
            // thresholds 1 and 1000, a value of 2500 uses the 1000 format and shows 2.5.
            foreach (var pair in ThresholdFormats)
            {
                if (actual >= pair.Threshold)
                {
                    if (currentCollectionFormat == null)
                    {
                        currentCollectionFormat = pair;
                    }
                    else if (currentCollectionFormat.Threshold < pair.Threshold)
                    {
                        currentCollectionFormat = pair;
                    }
                }
            }

            // A value below every threshold takes the smallest threshold's format. The value must
            // be a boxed double, or the cast above throws.
            if (currentCollectionFormat == null)
            {
                currentCollectionFormat = ThresholdFormats.OrderBy(f => f.Threshold).FirstOrDefault();
            }

            double modified = actual / currentCollectionFormat.Threshold;

            // A zero threshold gives infinity or NaN, so the value is then shown unscaled.
            if (double.IsNaN(modified) || double.IsInfinity(modified))
            {
                modified = actual;
            }

            return string.Format(currentCollectionFormat.StringFormat, modified);
        }

        /// <summary>
        /// Converts a display string back to its actual numeric value
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = (string)value;
            if (!string.IsNullOrEmpty(strValue))
            {
                // The formats are tried in collection order, and the first whose stripped text
                // parses wins. The parsed number is multiplied by that entry's threshold. For
                // example, "2.5" read under the 1000 format gives 2500.
                foreach (var pair in ThresholdFormats)
                {
                    var strippedString = NumericSpinner.StripFormat(strValue, pair.StringFormat);

                    if (!string.IsNullOrEmpty(strippedString))
                    {
                        double parsed;
                        // TryParse uses the current culture, not the culture passed to the
                        // converter.
                        if (double.TryParse(strippedString, out parsed))
                        {
                            return parsed * pair.Threshold;
                        }
                    }
                }
            }
            // Null is returned for empty input and for input that no format can parse.
            return null;
        }
    }

    /// <summary>
    /// Used to encapsulate the format and associated value threshold for which it applies.
    /// </summary>
    public class CustomFormatter
    {
        /// <summary>
        /// Gets or sets the value threshold
        /// </summary>
        public double Threshold { get; set; }

        /// <summary>
        /// Gets or sets the format
        /// </summary>
        public string StringFormat { get; set; }
    }

    /// <summary>
    /// Collection of instances of <see cref="CustomFormatter" />
    /// </summary>
    public class CustomFormatterCollection : ObservableCollection<CustomFormatter>
    {
    }
}
