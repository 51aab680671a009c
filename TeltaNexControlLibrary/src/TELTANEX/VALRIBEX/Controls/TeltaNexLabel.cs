using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Shows its bound variable's value in the variable's units, or its Text when unbound.</summary>
    public class TeltaNexLabel : TeltaNexSVControl
    {
        public TeltaNexLabel()
        {
            // The label only displays a value, so keyboard focus skips it.
            TabStop = false;
        }

        public bool DisplayUnits { get; set; } = true;
        public string Format { get; set; }
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;
        public Color BorderColor { get; set; } = Color.Empty;
        public System.Windows.Forms.Border3DStyle Border3DStyle { get; set; } = System.Windows.Forms.Border3DStyle.Flat;
        public fPaintStyle PaintStyle { get; set; }
        public Color LeftColor { get; set; } = Color.Empty;
        public Color RightColor { get; set; } = Color.Empty;
        public bool SeeFocus { get; set; }
        public ImageInfoItem BackgroundImageInfo { get; set; }

        /// <summary>
        /// Layers paint in order over each other: image, gradient, text, then the 3D border, focus
        /// frame and colour frame, so borders are never hidden by the fill.
        /// </summary>
        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            if (BackgroundImageInfo != null && BackgroundImageInfo.Image != null)
                gr.DrawImage(BackgroundImageInfo.Image, ClientRectangle);
            // The gradient runs horizontally (angle 0) from LeftColor to RightColor. It needs both
            // colours and a non-empty size, because LinearGradientBrush throws on an empty
            // rectangle.
            if (PaintStyle != fPaintStyle.BGRND && !LeftColor.IsEmpty && !RightColor.IsEmpty && Width > 0 && Height > 0)
                using (Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, LeftColor, RightColor, 0f))
                    gr.FillRectangle(b, ClientRectangle);
            DrawText(gr, ValueText(DisplayUnits, Format), ClientRectangle);
            if (Border3DStyle != System.Windows.Forms.Border3DStyle.Flat) System.Windows.Forms.ControlPaint.DrawBorder3D(gr, ClientRectangle, Border3DStyle);
            if (SeeFocus && Focused) System.Windows.Forms.ControlPaint.DrawFocusRectangle(gr, ClientRectangle);
            // Width - 1 and Height - 1 keep the right and bottom edges inside the client area.
            if (!BorderColor.IsEmpty) using (Pen p = new Pen(BorderColor)) gr.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }
    }
}
