using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// A row of buttons, one per StateIndicationItem: the button whose StateName is the bound
    /// variable's value is lit; a click writes that button's StateName.
    /// </summary>
    public class TeltaNexBtnList : TeltaNexSVControl
    {
        public StateIndicationItem[] StateIndicationItems { get; set; } = new StateIndicationItem[0];
        public ClickAction Action { get; set; }
        public bool StateValuesCanMirror { get; set; }
        public bool StateValuesMirrored { get; set; }
        public Point TextOffset { get; set; }

        /// <summary>Index of the lit button, or -1.</summary>
        public int SelectedIndex
        {
            get { return SV == null ? -1 : Array.FindIndex(StateIndicationItems, s => s.StateName == SV.StringValue); }
        }

        private Rectangle Cell(int i)
        {
            int n = Math.Max(1, StateIndicationItems.Length);
            return new Rectangle(Width * i / n, 0, Width / n, Height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled) return;
            for (int i = 0; i < StateIndicationItems.Length; i++)
                if (Cell(i).Contains(e.Location)) SetValue(StateIndicationItems[i].StateName);
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            for (int i = 0; i < StateIndicationItems.Length; i++)
            {
                StateIndicationItem s = StateIndicationItems[i];
                bool lit = i == SelectedIndex;
                Rectangle c = Cell(i);
                using (Brush b = new SolidBrush(lit && !s.BackingColor.IsEmpty ? s.BackingColor : BackColor)) gr.FillRectangle(b, c);
                ControlPaint.DrawBorder3D(gr, c, lit ? Border3DStyle.Sunken : Border3DStyle.Raised);
                c.Offset(TextOffset);
                DrawText(gr, s.LabelText, c);
            }
        }
    }
}
