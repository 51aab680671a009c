using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Shows its bound variable's value in the variable's units, or its Text when unbound.</summary>
    public class TeltaNexLabel : TeltaNexSVControl
    {
        public TeltaNexLabel()
        {
            TabStop = false;
        }

        public bool DisplayUnits { get; set; } = true;
        public string Format { get; set; }
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;
        public Color BorderColor { get; set; } = Color.Empty;

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            DrawText(gr, ValueText(DisplayUnits, Format), ClientRectangle);
            if (!BorderColor.IsEmpty) using (Pen p = new Pen(BorderColor)) gr.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }
    }
}
