using System.Drawing;
using System.Windows.Media;
namespace Foundation.Interfaces
{
    public interface IDeviceWithBitmaps : IDevice
    {
        /// <summary>
        /// A System.Drawing image, unlike the WPF ImageSource members below.
        /// </summary>
        Image ItemAlternateImage { get; }
        /// <summary>
        /// Gets the item bitmap source.
        /// </summary>
        /// <value>The item bitmap source.</value>
        ImageSource ItemBitmapSource { get; }

        /// <summary>
        /// Gets the item alternate bitmap source.
        /// </summary>
        /// <value>The item alternate bitmap source.</value>
        ImageSource ItemAlternateBitmapSource { get; }
        /// <summary>
        /// Image source for the rotated item.
        /// </summary>
        ImageSource ItemRotatedBitmapSource { get; }
    }
}
