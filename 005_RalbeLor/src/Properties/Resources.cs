/*
 * Gives typed access to the product's embedded images. One ResourceManager over the
 * RalbeLor.Properties.Resources set is made on first use and kept, and each property looks up its
 * own name through it on every get and casts the result to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace RalbeLor.Properties
{
    /// <summary>
    /// The images the DSi2 product panel reads (its .resx is not in the tree: blank placeholders,
    /// embedded as RalbeLor.Properties.Resources).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Created on the first ResourceManager read and reused for every later lookup.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("RalbeLor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// A name with no entry gives null, because GetObject returns null and the cast passes it
        /// through. An entry that is not a Bitmap throws InvalidCastException.
        /// </summary>
        private static Bitmap Image(string name) { return (Bitmap)ResourceManager.GetObject(name); }

        /// <summary>
        /// Each property name is passed unchanged as the resource key, so renaming one means
        /// renaming its resource entry too.
        /// </summary>
        internal static Bitmap Blank { get { return Image("Blank"); } }
        internal static Bitmap DRADETIA_Professional { get { return Image("DRADETIA_Professional"); } }
        internal static Bitmap LED_OFF_AH { get { return Image("LED_OFF_AH"); } }
        internal static Bitmap LED_ON_AH { get { return Image("LED_ON_AH"); } }
        internal static Bitmap LED_ON_RED { get { return Image("LED_ON_RED"); } }
        internal static Bitmap LED_ON_YELLOW { get { return Image("LED_ON_YELLOW"); } }
        internal static Bitmap Link { get { return Image("Link"); } }
        internal static Bitmap btnCollapse_10x29 { get { return Image("btnCollapse_10x29"); } }
        internal static Bitmap piAmp { get { return Image("piAmp"); } }
        internal static Bitmap piAmpON { get { return Image("piAmpON"); } }
        internal static Bitmap piInDelay { get { return Image("piInDelay"); } }
        internal static Bitmap piInDelayON { get { return Image("piInDelayON"); } }
        internal static Bitmap piInEq { get { return Image("piInEq"); } }
        internal static Bitmap piInEqON { get { return Image("piInEqON"); } }
        internal static Bitmap piInput { get { return Image("piInput"); } }
        internal static Bitmap piInputON { get { return Image("piInputON"); } }
        internal static Bitmap piLimit { get { return Image("piLimit"); } }
        internal static Bitmap piLimitON { get { return Image("piLimitON"); } }
        internal static Bitmap piLocked { get { return Image("piLocked"); } }
        internal static Bitmap piOutDelay { get { return Image("piOutDelay"); } }
        internal static Bitmap piOutDelayON { get { return Image("piOutDelayON"); } }
        internal static Bitmap piOutEq { get { return Image("piOutEq"); } }
        internal static Bitmap piOutEqON { get { return Image("piOutEqON"); } }
        internal static Bitmap piXOver { get { return Image("piXOver"); } }
        internal static Bitmap piXOverON { get { return Image("piXOverON"); } }
    }
}
