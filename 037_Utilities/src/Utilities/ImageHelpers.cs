using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Utilities
{
    /// <summary>Turns GDI+ images into WPF image sources.</summary>
    public static class ImageHelpers
    {
        /// <summary>
        /// A frozen WPF image of the GDI+ image (copied through PNG, so the image may be disposed
        /// after).
        /// </summary>
        public static ImageSource ImageSourceFromGdiImage(System.Drawing.Image image)
        {
            BitmapImage source = new BitmapImage();
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                source.BeginInit();
                source.CacheOption = BitmapCacheOption.OnLoad;
                source.StreamSource = stream;
                source.EndInit();
            }
            source.Freeze();
            return source;
        }
    }
}
