/*
 * Wraps a GDI+ image as a WPF Image by copying it into a new Bitmap and sizing the result to the
 * source's height and width.
 */
using System.Windows.Controls;

namespace PMComponents
{
    public class ImageConverter
    {
        public static Image ConvertToWPFImage(System.Drawing.Image gdiImage)
        {
            var wpfImage = Utilities.Converters.ImageConverter.WpfImageFromBitmap(new System.Drawing.Bitmap(gdiImage));
            wpfImage.Height = gdiImage.Height;
            wpfImage.Width = gdiImage.Width;

            return wpfImage;
        }
    }
}
