using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>An image shown while the bound value lies between MinString and MaxString.</summary>
    public class MinMaxImg
    {
        public MinMaxImg()
        {
        }

        public MinMaxImg(string minString, string maxString, Image image)
        {
            MinString = minString;
            MaxString = maxString;
            Image = image;
        }

        /// <summary>The image first, then the top and the bottom of its range.</summary>
        public MinMaxImg(Image image, string maxString, string minString)
            : this(minString, maxString, image)
        {
        }

        public string MinString { get; set; }
        public string MaxString { get; set; }
        public Image Image { get; set; }
    }
}
