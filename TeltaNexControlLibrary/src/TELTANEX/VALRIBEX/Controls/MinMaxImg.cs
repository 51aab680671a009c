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

        public string MinString { get; set; }
        public string MaxString { get; set; }
        public Image Image { get; set; }
    }
}
