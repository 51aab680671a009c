using System;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// Shows its state variable's value in the variable's units, with up/down arrows at the right
    /// (ArrowWidth wide) that bump the value by Increment units within the variable's range; the
    /// arrow keys and the mouse wheel bump it too.
    /// </summary>
    public class TeltaNexSpinner : TeltaNexSVControl
    {
        public TeltaNexSpinner()
        {
            TabStop = true;
        }

        public double Increment { get; set; } = 1;
        public string Format { get; set; }
        public bool DisplayUnits { get; set; } = true;
        /// <summary>The unit the value is given in ("s", "ms" …), as the panel sets it.</summary>
        public string ValueUnit { get; set; }
        public double ArrowWidth { get; set; } = 12;

        /// <summary>The arrows' width in pixels: ArrowWidth, or up to 1 a share of the control's height.</summary>
        private int ArrowPixels { get { return (int)(ArrowWidth <= 1 ? ArrowWidth * Height : ArrowWidth); } }
        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.Adjust;
        public BumpInterface InterfaceType { get; set; } = BumpInterface.Both;
        public double SpinnerPosition { get; set; }
        public double RelativePos { get; set; }

        /// <summary>The value as shown: the variable's unit string in Format.</summary>
        public string DisplayText { get { return ValueText(DisplayUnits, Format); } }

        /// <summary>Bumps the bound variables by steps × Increment units, kept within Min..Max.</summary>
        public void Bump(int steps)
        {
            StateVariable sv = SV;
            if (sv == null) return;
            double v = sv.UnitValue + steps * Increment;
            if (sv.Min != null && sv.Max != null)
            {
                double min = sv.ValueToUnitValue(sv.Min), max = sv.ValueToUnitValue(sv.Max);
                v = Math.Max(Math.Min(min, max), Math.Min(Math.Max(min, max), v));
            }
            SetUnitValue(v);
        }

        public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid)
        {
            AccessibleName = DisplayText;
            base.StateVariableValueChanged(o, svid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button == MouseButtons.Left && Enabled && e.X >= Width - ArrowPixels)
                Bump(e.Y < Height / 2 ? 1 : -1);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Enabled) Bump(Math.Sign(e.Delta));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up) Bump(1);
            else if (e.KeyCode == Keys.Down) Bump(-1);
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            Rectangle text = new Rectangle(0, 0, Math.Max(0, Width - ArrowPixels), Height);
            ControlPaint.DrawBorder3D(gr, ClientRectangle, Border3DStyle);
            DrawText(gr, DisplayText, text);
            int half = Height / 2;
            using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                int x = Width - ArrowPixels, m = x + ArrowPixels / 2;
                gr.FillPolygon(b, new[] { new Point(x + 2, half - 2), new Point(Width - 2, half - 2), new Point(m, 2) });
                gr.FillPolygon(b, new[] { new Point(x + 2, half + 2), new Point(Width - 2, half + 2), new Point(m, Height - 2) });
            }
        }
    }
}
