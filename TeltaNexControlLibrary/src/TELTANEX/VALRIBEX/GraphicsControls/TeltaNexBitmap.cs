/*
 * Paints the Image stretched over the whole control after the base drawing, then a one-pixel frame
 * in BorderColor; setting Image repaints at once.
 */
using System.Drawing;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.GraphicsControls
{
    /// <summary>A panel control showing its Image stretched over it, framed in BorderColor.</summary>
    public class TeltaNexBitmap : TeltaNexControl
    {
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        public Color BorderColor { get; set; } = Color.Transparent;

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            if (_image != null)
                gr.DrawImage(_image, ClientRectangle);
            // A fully transparent colour (alpha 0) skips the frame; ending at Width - 1 and Height
            // - 1 keeps its right and bottom lines inside the control.
            if (BorderColor.A != 0)
                using (Pen p = new Pen(BorderColor))
                    gr.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }
    }
}
