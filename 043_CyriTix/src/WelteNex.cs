using System.Drawing;

namespace CyriTix
{
    /// <summary>The graph helpers' name for the channel curve colours (CrownColors).</summary>
    public static class WelteNex
    {
        public static Color GetCurveColor(byte channel)
        {
            return CrownColors.GetCurveColor(channel);
        }
    }
}
