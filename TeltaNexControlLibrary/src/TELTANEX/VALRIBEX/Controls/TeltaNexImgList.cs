using System.Drawing;
using System.Globalization;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// Shows the image of the MinMaxArray entry whose range holds the bound variable's unit value;
    /// an entry whose bounds are not numbers stands for the variable's unit string equal to its MinString.
    /// </summary>
    public class TeltaNexImgList : TeltaNexSVControl
    {
        public MinMaxImg[] MinMaxArray { get; set; } = new MinMaxImg[0];

        public MinMaxImg Current
        {
            get
            {
                if (SV == null) return null;
                double v = SV.UnitValue;
                foreach (MinMaxImg m in MinMaxArray)
                {
                    double min, max;
                    if (double.TryParse(m.MinString, NumberStyles.Float, CultureInfo.InvariantCulture, out min)
                        && double.TryParse(m.MaxString, NumberStyles.Float, CultureInfo.InvariantCulture, out max))
                    {
                        if (v >= min && v <= max)
                            return m;
                    }
                    else if (m.MinString == SV.GetUnitString())
                        return m;
                }
                return null;
            }
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            MinMaxImg m = Current;
            if (m != null && m.Image != null) gr.DrawImage(m.Image, ClientRectangle);
        }
    }
}
