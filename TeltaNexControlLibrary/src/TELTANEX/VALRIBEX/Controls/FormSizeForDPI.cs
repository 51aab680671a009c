using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Layout helpers of the device panels: controls found by name, forms sized to their content, titles fitted to their label.</summary>
    public static class FormSizeForDPI
    {
        /// <summary>The control of that name inside the parent, at any depth, or null.</summary>
        public static Control FindControl(string name, Control parent)
        {
            if (parent == null)
                return null;
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>Sizes the form's client area to hold the content control at its place; a form that may not grow keeps that size as its limit.</summary>
        public static void SetFormSize(Form form, Control content, bool allowResize)
        {
            if (form == null || content == null)
                return;
            Size size = content.Dock == DockStyle.Fill ? content.Size : new Size(content.Right, content.Bottom);
            form.ClientSize = size;
            if (!allowResize)
                form.MaximumSize = form.Size;
        }

        /// <summary>Sets the control's text and shrinks its font until the text fits the control's width.</summary>
        public static void SetTextAndFontSize(Control control, string text)
        {
            control.Text = text;
            if (string.IsNullOrEmpty(text) || control.Width <= 0)
                return;
            Font font = control.Font;
            float size = font.Size;
            while (size > 6f && TextRenderer.MeasureText(text, new Font(font.FontFamily, size, font.Style)).Width > control.Width)
                size -= 0.5f;
            if (size != font.Size)
                control.Font = new Font(font.FontFamily, size, font.Style);
        }
    }
}
