using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PMComponents
{
    /// <summary>
    /// Selection colours of the venue's racks and panels, and rendering of a laid-out element to an image.
    /// </summary>
    public static class Utils
    {
        /// <summary>The orange of a selected element (as ViewModelBase's Selected state).</summary>
        public static readonly Color SelectedColor = Color.FromArgb(200, 200, 106, 0);

        /// <summary>The same orange as a lighter tint, for backgrounds behind selected items.</summary>
        public static readonly Color SelectedTransparentColor = Color.FromArgb(100, 200, 106, 0);

        /// <summary>Renders the element at its laid-out size (96 dpi).</summary>
        public static ImageSource RenderToBitmap(FrameworkElement element)
        {
            var bitmap = new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            return bitmap;
        }
    }
}
