/*
 * Splits the control into equal cells, one per ValueArray entry, laid out vertically or
 * horizontally by Alignment. A click in a cell writes that entry's Value to the bound variables
 * through SetValue. Draw then fills the nub of the entry whose Value matches the variable's
 * StringValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Radio buttons, one per ValueArray entry; the one holding the bound variable's value is set.</summary>
    public class TeltaNexRadBtns : TeltaNexSVControl
    {
        public DiscreteItem[] ValueArray { get; set; } = new DiscreteItem[0];
        public RadBtnAlignment Alignment { get; set; }
        public RadBtnNubStyle NubStyle { get; set; }
        public int NubDiameter { get; set; } = 10;
        public Font ButtonFont { get; set; }
        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.Adjust;

        private Rectangle Cell(int i)
        {
            // Max(1, …) keeps an empty ValueArray from dividing by zero. For example, vertical
            // with Height 100 and three entries puts cell 1 at y = 33 with height 33.
            int n = Math.Max(1, ValueArray.Length);
            return Alignment == RadBtnAlignment.Vertical
                ? new Rectangle(0, Height * i / n, Width, Height / n)
                : new Rectangle(Width * i / n, 0, Width / n, Height);
        }

        public int SelectedIndex
        {
            // Returns -1 when the control is unbound or no entry matches. With duplicate values,
            // the first match wins.
            get { return SV == null ? -1 : Array.FindIndex(ValueArray, d => d.Value == SV.StringValue); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled) return;
            for (int i = 0; i < ValueArray.Length; i++)
                if (Cell(i).Contains(e.Location)) SetValue(ValueArray[i].Value);
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            int sel = SelectedIndex;
            using (Pen p = new Pen(ForeColor))
            using (Brush b = new SolidBrush(ForeColor))
                for (int i = 0; i < ValueArray.Length; i++)
                {
                    Rectangle c = Cell(i);
                    // The nub sits 2 pixels in from the cell's left edge and is centred on the
                    // cell's height.
                    Rectangle nub = new Rectangle(c.X + 2, c.Y + (c.Height - NubDiameter) / 2, NubDiameter, NubDiameter);
                    gr.DrawEllipse(p, nub);
                    // The selected dot is the nub shrunk by 2 pixels on each side.
                    if (i == sel) gr.FillEllipse(b, Rectangle.Inflate(nub, -2, -2));
                    // The label starts just right of the nub. ButtonFont falls back to the
                    // control's Font.
                    gr.DrawString(ValueArray[i].Label, ButtonFont ?? Font, b, nub.Right + 2, nub.Y - 1);
                }
        }
    }
}
