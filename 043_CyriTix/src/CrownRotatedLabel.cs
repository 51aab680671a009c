/*
 * A WinForms label that draws its text rotated about an anchor point picked from TextAlign, and
 * trims the control's window region to the rotated text box. TransformText is the shared geometry
 * step: it measures the text, picks the anchor and a text rectangle placed relative to it, and
 * builds a translate-plus-rotate matrix. SetRegion and OnPaint both call it, so the clip shape and
 * the drawn text line up. Each change to angle, text, alignment, size or position goes through
 * InvalidateEx, which repaints the area under the label and rebuilds the region.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyriTix
{
    public class CrownRotatedLabel : Label
    {
        #region Constructors
        public CrownRotatedLabel()
        {
            // Fixed starting size; AutoSize below always reports false, so the label never resizes
            // to fit its text.
            Size = new Size(105, 12);

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            TextAlign = ContentAlignment.MiddleCenter;
            // Takes the control's Name as it is at construction time.
            Text = this.Name;
        }
        #endregion Constructors
        
        #region Properties
        private double rotationAngle = 0.0;

        public override bool AutoSize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Passed to Matrix.Rotate, so the value is in degrees, measured clockwise about the anchor
        /// point.
        /// </summary>
        [Description("Rotation Angle"), Category("Appearance")]
        public double RotationAngle
        {
            get { return rotationAngle; }
            set
            {
                rotationAngle = value;
                InvalidateEx();
            }
        }

        /// <summary>
        /// Holds the text in its own field without calling base.Text, so the display comes only
        /// from this class's OnPaint.
        /// </summary>
        private string text = "";
        [Description("Display Text"), Category("Appearance")]
        public override string Text
        {
            get { return text; }
            set
            {
                text = value;
                InvalidateEx();
            }
        }

        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;

        public override ContentAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                InvalidateEx();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit to the base creation parameters, used together
                // with the transparent back color.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }
        #endregion Properties
        
        #region Methods
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            InvalidateEx();
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            InvalidateEx();
        }

        private void InvalidateEx()
        {
            // Invalidating the parent over this control's bounds makes the parent redraw what
            // shows through the transparent parts.
            if (Parent != null)
            {
                Parent.Invalidate(Bounds, false);
            }
            else
            {
                Invalidate();
            }
            // The region depends on text size, alignment and angle, so it is rebuilt after every
            // change that invalidates.
            SetRegion();
        }

        private void TransformText(Graphics graphics, 
                            ref Matrix transform, 
                            ref RectangleF rect, ref StringFormat format)
        {

            var size = graphics.MeasureString(this.text, this.Font);
            float cx = size.Width, cy = size.Height;
            // default left
            float left = 0;
            // The text box is always vertically centred on the anchor's y; only its horizontal
            // offset (left) depends on alignment.
            float top = -cy / 2f;
            float x = 0, y = 0;

            // default top & center
            format = new StringFormat();
            format.Trimming = StringTrimming.None;
            format.LineAlignment = StringAlignment.Center;       
            switch (this.TextAlign)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;

                    left = 0;
                    // Edge alignments set the anchor half a text height in from each edge, leaving
                    // a margin so the rotated text stays inside.
                    x = 0 + cy / 2f;
                    y = 0 + cy / 2f;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;

                    left = -cx / 2f;
                    x = this.ClientRectangle.Width / 2f;  
                    y = 0 + cy / 2f;               
                    break;

                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;

                    left = -cx;
                    x = this.ClientRectangle.Width - cy / 2f;
                    y = 0 + cy / 2f;
                    break;

                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;

                    left = 0;
                    x = 0 + cy / 2f;
                    y = this.ClientRectangle.Height / 2f;
                    break;

                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;

                    // Example: client 105x12 and text measuring 60x14 gives anchor (52.5, 6) and
                    // rect (-30, -7, 60, 14), so unrotated text spans x 22.5 to 82.5.
                    left = -cx / 2f;
                    x = this.ClientRectangle.Width / 2f;
                    y = this.ClientRectangle.Height / 2f;
                    break;

                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;

                    left = -cx;
                    x = this.ClientRectangle.Width - cy / 2f;
                    y = this.ClientRectangle.Height / 2f;
                    break;

                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;

                    left = 0;
                    x = 0 + cy / 2f;
                    y = this.ClientRectangle.Height - cy / 2f;
                    break;

                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;

                    left = -cx / 2f;
                    x = this.ClientRectangle.Width / 2f;
                    y = this.ClientRectangle.Height - cy / 2f;
                    break;

                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;

                    left = -cx;
                    x = this.ClientRectangle.Width - cy / 2f;
                    y = this.ClientRectangle.Height - cy / 2f;
                    break;

                // Reached only when TextAlign holds a value outside the nine named alignments.
                default:
                    // not supported, Throw an ArgumentOutOfRange exception
                    throw new System.ArgumentOutOfRangeException();
            }

            // Matrix operations prepend by default, so points are rotated about the origin first
            // and then moved to the anchor, which turns the text about (x, y).
            transform.Translate(x, y);
            transform.Rotate((float)(this.rotationAngle));
            rect = new RectangleF(left, top, cx, cy);
        }

        /// <summary>
        /// Set window region to the shape of the target image, not including transparent area
        /// </summary>
        private void SetRegion()
        {
            using (Graphics graphics = this.CreateGraphics())
            {
                var mt = new Matrix();
                var rect = new RectangleF(); var sf = new StringFormat();
                TransformText(graphics, ref mt, ref rect, ref sf);

                var path = new GraphicsPath();
                path.AddRectangle(rect);
                // Applies the same rotation and offset to the rectangle, giving the rotated
                // outline of the text.
                path.Transform(mt);
                var rgn = new Region(path);
                // Setting Region clips both drawing and mouse hits to that outline; everything
                // outside it is left to the parent.
                Region = rgn;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The transparent case lets the base class paint the parent's background; any other
            // color fills the clip area.
            if (this.BackColor == Color.Transparent)
            {
                base.OnPaintBackground(e);
                return;
            }

            e.Graphics.Clear(this.BackColor);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var mt = new Matrix();
            RectangleF rt = new RectangleF();
            StringFormat sf = new StringFormat();

            // Same geometry as SetRegion, so the drawn text matches the window region.
            TransformText(g, ref mt, ref rt, ref sf);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Transform = mt;
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                g.DrawString(this.text, this.Font, brush, rt, sf);
            }
            // Clears the matrix so later painting on this Graphics is not rotated.
            g.ResetTransform();
        }
        #endregion Methods
    }
}
