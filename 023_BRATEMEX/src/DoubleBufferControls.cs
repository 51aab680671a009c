/*
 * Panel and TableLayoutPanel variants that paint through a back buffer to cut flicker; the plain
 * panel can also take focus and receive arrow keys.
 */
using System.Windows.Forms;

namespace BRATEMEX
{
    internal sealed class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            // Set optimized double buffer.
            DoubleBuffered = true;
            // Selectable lets the panel hold focus, which the Focus call on mouse down relies on.
            SetStyle(ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Claiming the arrow keys as input keys sends them to the panel's key events rather
            // than letting the form move focus.
            if (keyData == Keys.Up || keyData == Keys.Down)
            {
                return true;
            }
            if (keyData == Keys.Left || keyData == Keys.Right)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Clicking focuses the panel so later arrow keys reach it.
            Focus();
            base.OnMouseDown(e);
        }

        ~DoubleBufferPanel()
        {
            Dispose(false);     // from the finalizer thread only unmanaged state may go
        }
    }

    internal sealed class DoubleBufferLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferLayoutPanel()
        {
            // Set optimized double buffer.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }

        ~DoubleBufferLayoutPanel()
        {
            Dispose(false);     // from the finalizer thread only unmanaged state may go
        }
    }
}
