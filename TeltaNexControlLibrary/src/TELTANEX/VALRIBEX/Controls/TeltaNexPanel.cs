/*
 * Paints a double-buffered panel. When both gradient colours are set, it fills the background with
 * a gradient and can draw a 3D border over it. It can also clip itself to rounded corners through
 * its Region. UpdateRegion rebuilds that Region whenever Radius or Rounded is set, and again on
 * each resize while Rounded is on. BeginInit and EndInit hold the designer's layout between them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A panel of a device form, painted with a gradient and an optional 3D border.</summary>
    public class TeltaNexPanel : Panel, System.ComponentModel.ISupportInitialize
    {
        public TeltaNexPanel()
        {
            // ResizeRedraw repaints the whole panel on each resize, so the gradient is stretched
            // to the new ClientRectangle. Double buffering keeps those repaints from flickering.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>The designer sets the panel up: its layout waits until EndInit.</summary>
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            // Passing false lets the held layout resume without forcing a layout pass at once.
            ResumeLayout(false);
        }

        public Color GradientColorStart { get; set; } = Color.Empty;
        public Color GradientColorEnd { get; set; } = Color.Empty;
        public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Vertical;
        public bool BorderDraw { get; set; }
        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.Etched;
        private int _radius;
        private bool _rounded;

        /// <summary>Radius of the corners when Rounded.</summary>
        public int Radius
        {
            get { return _radius; }
            set { _radius = value; UpdateRegion(); }
        }

        /// <summary>The panel has rounded corners of Radius.</summary>
        public bool Rounded
        {
            get { return _rounded; }
            set { _rounded = value; UpdateRegion(); }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // A panel without rounded corners keeps no Region, so there is nothing to resize.
            if (_rounded) UpdateRegion();
        }

        private void UpdateRegion()
        {
            // The corner diameter is capped by the smaller side. For example, Radius 20 on a
            // 30×100 panel gives d = min(40, 30) = 30.
            int d = System.Math.Min(_radius * 2, System.Math.Min(Width, Height));
            if (!_rounded || d <= 0)
            {
                // A null Region makes the panel rectangular again, including when Radius is 0 or
                // the panel has no size.
                Region = null;
                return;
            }
            GraphicsPath path = new GraphicsPath();
            // The arcs go clockwise: top-left (180°), top-right (270°), bottom-right (0°),
            // bottom-left (90°). CloseFigure joins them with the straight edges.
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(Width - d, 0, d, d, 270, 90);
            path.AddArc(Width - d, Height - d, d, d, 0, 90);
            path.AddArc(0, Height - d, d, d, 90, 90);
            path.CloseFigure();
            Region = new Region(path);
        }

        public ControlConvertCustom ConvertToCustomAction { get; set; }
        public ConvertToCustomDelegate ConvertToCustomDelegate { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The gradient needs both colours set and a non-empty client area, because a gradient
            // brush cannot span an empty rectangle.
            if (!GradientColorStart.IsEmpty && !GradientColorEnd.IsEmpty && Width > 0 && Height > 0)
                using (Brush b = new LinearGradientBrush(ClientRectangle, GradientColorStart, GradientColorEnd, GradientMode))
                    e.Graphics.FillRectangle(b, ClientRectangle);
            // The border is drawn after the fill, so it stays on top of the gradient.
            if (BorderDraw) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle);
        }
    }
}
