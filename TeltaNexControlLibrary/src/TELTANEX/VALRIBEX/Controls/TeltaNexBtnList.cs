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

        private int _selectedIndex = -1;

        /// <summary>
        /// Index of the lit button, or -1. Setting it writes that button's StateName to the bound
        /// variable; with none bound it lights that button.
        /// </summary>
        public int SelectedIndex
        {
            get { return SV == null ? _selectedIndex : Array.FindIndex(StateIndicationItems, s => s.StateName == SV.StringValue); }
            set
            {
                if (SV != null && value >= 0 && value < StateIndicationItems.Length)
                    SetValue(StateIndicationItems[value].StateName);
                _selectedIndex = value;
                Invalidate();
            }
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
                if (Cell(i).Contains(e.Location)) SelectedIndex = i;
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
