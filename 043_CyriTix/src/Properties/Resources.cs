/*
 * Exposes the part's images as properties. Every read builds a new Bitmap, so each caller gets its
 * own instance to use and dispose, and repeated reads never share one object.
 */
using System.Drawing;

namespace CyriTix.Properties
{
    /// <summary>
    /// The part's images. The .resx is not in the tree: the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The only 64-pixel image; all the others are 16 by 16.
        /// </summary>
        internal static Bitmap BrushedMetalTexture => new Bitmap(64, 64);
        /// <summary>
        /// There is one plain square and one selected square per colour, sized to match the
        /// 16-pixel labels of PresetColorLabels.
        /// </summary>
        internal static Bitmap Square_Blue => new Bitmap(16, 16);
        internal static Bitmap Square_DarkGrey => new Bitmap(16, 16);
        internal static Bitmap Square_Red => new Bitmap(16, 16);
        internal static Bitmap Square_Green => new Bitmap(16, 16);
        internal static Bitmap Square_Violet => new Bitmap(16, 16);
        internal static Bitmap Square_Gold => new Bitmap(16, 16);
        internal static Bitmap Square_Aqua => new Bitmap(16, 16);
        internal static Bitmap Square_Orange => new Bitmap(16, 16);
        internal static Bitmap Selected_Blue => new Bitmap(16, 16);
        internal static Bitmap Selected_DarkGrey => new Bitmap(16, 16);
        internal static Bitmap Selected_Red => new Bitmap(16, 16);
        internal static Bitmap Selected_Green => new Bitmap(16, 16);
        internal static Bitmap Selected_Violet => new Bitmap(16, 16);
        internal static Bitmap Selected_Gold => new Bitmap(16, 16);
        internal static Bitmap Selected_Aqua => new Bitmap(16, 16);
        internal static Bitmap Selected_Orange => new Bitmap(16, 16);
    }
}
