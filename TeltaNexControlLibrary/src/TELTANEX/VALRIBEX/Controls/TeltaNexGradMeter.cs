using System.Drawing;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// A meter filled to its bound variable's unit value between MinValue and MaxValue, coloured
    /// LowColor, MidColor, HighColor by thirds of the scale.
    /// </summary>
    public class TeltaNexGradMeter : TeltaNexSVControl
    {
        public double MinValue { get; set; } = -60;
        /// <summary>
        /// MaxValue starts at 0, so the default scale runs from -60 to 0.
        /// </summary>
        public double MaxValue { get; set; }
        public Color LowColor { get; set; } = Color.Lime;
        public Color MidColor { get; set; } = Color.Yellow;
        public Color HighColor { get; set; } = Color.Red;
        public Color PeakColor { get; set; } = Color.Red;
        public Color BackColor1 { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.SunkenOuter;
        public MeterOrientation Orientation { get; set; }

        /// <summary>A gain-reduction meter grows from the top (the reduction hangs down from 0 dB).</summary>
        public bool GainReduction { get; set; }

        /// <summary>Fill fraction 0..1 of the current value.</summary>
        public double Level
        {
            get
            {
                // Equal ends show an empty meter in place of a division by zero.
                if (SV == null || MaxValue == MinValue) return 0;
                double f = (SV.UnitValue - MinValue) / (MaxValue - MinValue);
                return f < 0 ? 0 : f > 1 ? 1 : f;
            }
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            if (!BackColor1.IsEmpty && !BackColor2.IsEmpty && Width > 0 && Height > 0)
                using (Brush g = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, BackColor1, BackColor2, Orientation == MeterOrientation.Horizontal ? 0f : 90f))
                    gr.FillRectangle(g, ClientRectangle);
            double l = Level;
            // The whole bar takes one colour from the overall fill: on -60..0 a value of -10 fills
            // 0.83, so the bar is drawn entirely in HighColor.
            Color c = l > 2 / 3.0 ? HighColor : l > 1 / 3.0 ? MidColor : LowColor;
            Rectangle r;
            // GainReduction fills from the top like VerticalInverted, and a horizontal meter
            // ignores it.
            if (Orientation == MeterOrientation.Horizontal) r = new Rectangle(0, 0, (int)(Width * l), Height);
            else if (Orientation == MeterOrientation.VerticalInverted || GainReduction) r = new Rectangle(0, 0, Width, (int)(Height * l));
            else r = new Rectangle(0, Height - (int)(Height * l), Width, (int)(Height * l));
            using (Brush b = new SolidBrush(c)) gr.FillRectangle(b, r);
            ControlPaint.DrawBorder3D(gr, ClientRectangle, Border3DStyle);
        }
    }
}
