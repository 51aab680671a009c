/*
 * Picks the rack image to bind for a rack model string and returns a BitmapImage loaded from the
 * relative Resources folder.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Venue
{
    [ValueConversion(typeof(String), typeof(String))]
    public class VRackImgConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage newImg = new BitmapImage();
            string theSource = string.Format(@"../Resources/");
            // Only an exact, case-sensitive match gets VRack_4x3500.png. Null or any other text
            // gets VRack.png, and a value that is not a string fails the cast.
            if ((string)value == "VRack4x3500")
            {
                theSource += "VRack_4x3500.png";
            }
            else
            {
                theSource += "VRack.png";
            }
            newImg.BeginInit();
            newImg.UriSource = new Uri(theSource, UriKind.RelativeOrAbsolute);
            newImg.EndInit();
            return newImg;
        }

        /// <summary>
        /// One-way only: no value flows back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
