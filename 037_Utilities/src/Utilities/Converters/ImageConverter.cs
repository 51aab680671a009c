using System.Windows.Controls;

namespace Utilities.Converters
{
    /// <summary>Turns GDI+ bitmaps into WPF images.</summary>
    public static class ImageConverter
    {
        /// <summary>A WPF Image showing the bitmap (copied through PNG, so the bitmap may be disposed after).</summary>
        public static Image WpfImageFromBitmap(System.Drawing.Bitmap bitmap)
        {
            return new Image { Source = ImageHelpers.ImageSourceFromGdiImage(bitmap) };
        }
    }
}
