/*
 * Draws a panel's fixed text. TextLines is joined into Text with newlines, and Draw turns
 * TextAlign into text-rendering flags and writes the text word-wrapped inside the client area, in
 * grey when the control is disabled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Static text of a panel, one or more lines, not bound to a state variable.</summary>
    public class TeltaNexAnnotation : TeltaNexControl
    {
        private string[] _textLines = new string[0];

        public TeltaNexAnnotation()
        {
            // Static text is left out of the tab order.
            TabStop = false;
        }

        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;

        /// <summary>The lines shown, top to bottom.</summary>
        public string[] TextLines
        {
            get { return _textLines; }
            set
            {
                // A null array becomes empty, so Text becomes an empty string rather than failing
                // in Join.
                _textLines = value ?? new string[0];
                Text = string.Join(System.Environment.NewLine, _textLines);
                Invalidate();
            }
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            TextFormatFlags flags = TextFormatFlags.WordBreak;
            // Reads the alignment from its enum name: TopRight ends in Right and starts with Top,
            // so it gets only the Right flag, because top and left are the flags' default.
            string a = TextAlign.ToString();
            if (a.EndsWith("Center")) flags |= TextFormatFlags.HorizontalCenter;
            else if (a.EndsWith("Right")) flags |= TextFormatFlags.Right;
            if (a.StartsWith("Middle")) flags |= TextFormatFlags.VerticalCenter;
            else if (a.StartsWith("Bottom")) flags |= TextFormatFlags.Bottom;
            TextRenderer.DrawText(gr, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }
}
