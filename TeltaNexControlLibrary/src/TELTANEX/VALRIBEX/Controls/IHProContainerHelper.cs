using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Draws a container's self-drawing child controls onto the container's own graphics.</summary>
    public static class IHProContainerHelper
    {
        /// <summary>Each visible child that draws itself (IDrawFastControl) is drawn at its bounds, clipped to clip.</summary>
        public static void DrawChildControls(Graphics gr, Rectangle clip, Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                IDrawFastControl child = c as IDrawFastControl;
                Rectangle r = Rectangle.Intersect(c.Bounds, clip);
                if (child == null || !c.Visible || r.IsEmpty)
                    continue;
                GraphicsState state = gr.Save();
                gr.SetClip(r, CombineMode.Intersect);
                gr.TranslateTransform(c.Left, c.Top);
                child.DrawFast(gr);
                gr.Restore(state);
            }
        }
    }
}
