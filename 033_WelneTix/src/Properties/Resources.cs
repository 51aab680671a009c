using System.Drawing;

namespace WelneTix.Properties
{
    /// <summary>
    /// The part's images. The .resx is not in the tree: the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap OFF_Green_Terminal_20x24 => new Bitmap(20, 24);
        internal static Bitmap ON_Red_Terminal_20x24 => new Bitmap(20, 24);
        internal static Bitmap greenLED_OFF_9x7 => new Bitmap(9, 7);
        internal static Bitmap greenLED_ON_9x7 => new Bitmap(9, 7);
        internal static Bitmap redLED_OFF_9x7 => new Bitmap(9, 7);
        internal static Bitmap redLED_ON_9x7 => new Bitmap(9, 7);
        internal static Bitmap yellowLED_OFF_9x7 => new Bitmap(9, 7);
        internal static Bitmap yellowLED_ON_9x7 => new Bitmap(9, 7);
        internal static Bitmap AmbientLeveler_Single => new Bitmap(1, 1);
    }
}
