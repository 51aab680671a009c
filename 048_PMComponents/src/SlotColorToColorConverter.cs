/*
 * Maps SlotColor values to color-name strings and back. Anything unknown maps to Blue in both
 * directions.
 */
using System;
using System.Windows.Data;
using PMComponents.ViewModels;

namespace PMComponents
{
    /// <summary>
    /// Converts SlotColor enum to color string
    /// </summary>
    public class SlotColorToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-SlotColor value, including null, and any unlisted enum value both give "Blue".
            if (value is SlotColor slotColor)
            {
                switch (slotColor)
                {
                    case SlotColor.Blue:
                        return "Blue";
                    case SlotColor.DarkGray:
                        return "DarkGray";
                    case SlotColor.Red:
                        return "Red";
                    case SlotColor.Green:
                        return "Green";
                    case SlotColor.Violet:
                        return "Violet";
                    case SlotColor.Gold:
                        return "Gold";
                    case SlotColor.Aqua:
                        return "Aqua";
                    case SlotColor.Orange:
                        return "Orange";
                    default:
                        return "Blue";
                }
            }
            return "Blue";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string colorString)
            {
                // Matching is case-insensitive: "DarkGray", "darkgray" and "DARKGRAY" all lower to
                // "darkgray" and give SlotColor.DarkGray. Every string Convert produces maps back
                // to its original value.
                switch (colorString.ToLower())
                {
                    case "blue":
                        return SlotColor.Blue;
                    case "darkgray":
                        return SlotColor.DarkGray;
                    case "red":
                        return SlotColor.Red;
                    case "green":
                        return SlotColor.Green;
                    case "violet":
                        return SlotColor.Violet;
                    case "gold":
                        return SlotColor.Gold;
                    case "aqua":
                        return SlotColor.Aqua;
                    case "orange":
                        return SlotColor.Orange;
                    default:
                        return SlotColor.Blue;
                }
            }
            // A non-string value, including null, gives Blue, just as an unknown name does.
            return SlotColor.Blue;
        }
    }
}
