using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A push button of the panels (expand/collapse and the like): its image, or its text, clicked by the user.</summary>
    public class TeltaNexButton : TeltaNexControl
    {
        public Image Image { get; set; }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            if (Image != null)
                gr.DrawImage(Image, ClientRectangle);
            else
                DrawCaption(gr);
        }

        void DrawCaption(Graphics gr)
        {
            System.Windows.Forms.TextRenderer.DrawText(gr, Text, Font, ClientRectangle, ForeColor,
                System.Windows.Forms.TextFormatFlags.HorizontalCenter | System.Windows.Forms.TextFormatFlags.VerticalCenter);
        }
    }
}
