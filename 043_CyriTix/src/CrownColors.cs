using System.Drawing;

namespace CyriTix
{
    /// <summary>
    /// The channel colours of the Crown panels: channel n's curves on a graph and the left band of
    /// its title bar share one colour, cycling through the palette past eight channels.
    /// </summary>
    public static class CrownColors
    {
        static readonly Color[] channelColors =
        {
            Color.Gold, Color.DodgerBlue, Color.LimeGreen, Color.OrangeRed,
            Color.Orchid, Color.Cyan, Color.Orange, Color.YellowGreen
        };

        public static Color GetCurveColor(byte channel)
        {
            return channelColors[channel % channelColors.Length];
        }

        public static Color GetTitleColor(byte channel)
        {
            return GetCurveColor(channel);
        }
    }
}
