using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Sizes a panel's window to its visible controls.</summary>
    public static class FormResizer
    {
        /// <summary>The client area just holds the visible child controls (their right and bottom edges).</summary>
        public static void ResizeForm(Form form)
        {
            Control[] shown = form.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
            if (shown.Length == 0)
                return;
            form.ClientSize = new Size(shown.Max(c => c.Right), shown.Max(c => c.Bottom));
        }
    }
}
