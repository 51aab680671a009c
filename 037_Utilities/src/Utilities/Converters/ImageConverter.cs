using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Utilities.Converters
{
    /// <summary>Turns GDI+ bitmaps into WPF images.</summary>
    public static class ImageConverter
    {
        /// <summary>A WPF Image showing the bitmap (copied through PNG, so the bitmap may be disposed after).</summary>
        public static Image WpfImageFromBitmap(System.Drawing.Bitmap bitmap)
        {
            BitmapImage source = new BitmapImage();
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                source.BeginInit();
                source.CacheOption = BitmapCacheOption.OnLoad;
                source.StreamSource = stream;
                source.EndInit();
            }
            source.Freeze();
            return new Image { Source = source };
        }
    }
}
