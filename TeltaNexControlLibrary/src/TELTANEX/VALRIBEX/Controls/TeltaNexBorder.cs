using System.Drawing;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A 3D frame drawn around a group of controls.</summary>
    public class TeltaNexBorder : TeltaNexControl
    {
        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.Etched;

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            ControlPaint.DrawBorder3D(gr, ClientRectangle, Border3DStyle);
        }
    }
}
