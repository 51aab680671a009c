/*
 * Draws MajorTickCount evenly spaced major ticks along the control's length, between HighMargin
 * and LowMargin. Each tick gets a label from TickLabels at the same index.
 */
using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A scale beside a fader or meter: major ticks with labels and minor ticks between.</summary>
    public class TeltaNexTickMarker : TeltaNexControl
    {
        public enum TickOrientation { Vertical, Horizontal }

        public enum TickAlignment { Left, Right, Bottom, Outside }

        public TickOrientation MarkerOrientation { get; set; }
        public TickAlignment Alignment { get; set; }
        public bool DisplayLabels { get; set; } = true;
        public bool DisplayTicks { get; set; } = true;
        public int LabelOffset { get; set; }
        public Color MajorTickColor { get; set; } = Color.Black;
        public Color MinorTickColor { get; set; } = Color.Gray;
        public int MajorTickCount { get; set; } = 2;
        public int MinorTickCount { get; set; }
        public int MajorTickLength { get; set; } = 6;
        public int MinorTickLength { get; set; } = 3;
        public bool MinorSplit { get; set; }
        public int TickThickness { get; set; } = 1;
        public int LowMargin { get; set; }
        public int HighMargin { get; set; }
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public bool ManualOverrideAlert { get; set; }
        public string[] TickLabels { get; set; } = new string[0];

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            // At least two ticks are needed, since the spacing divides by MajorTickCount − 1.
            if (MajorTickCount < 2) return;
            bool v = MarkerOrientation == TickOrientation.Vertical;
            // For example, vertical with Height 101, HighMargin 10 and LowMargin 5 gives len = 85.
            // Three ticks then fall at 10, 52 and 95.
            int len = (v ? Height - 1 : Width - 1) - LowMargin - HighMargin;
            using (Pen p = new Pen(MajorTickColor, TickThickness))
            using (Brush b = new SolidBrush(ForeColor))
                for (int i = 0; i < MajorTickCount; i++)
                {
                    int at = HighMargin + len * i / (MajorTickCount - 1);
                    if (DisplayTicks)
                    {
                        // Vertical ticks run right from LeftMargin. Horizontal ticks hang down
                        // from the top edge.
                        if (v) gr.DrawLine(p, LeftMargin, at, LeftMargin + MajorTickLength, at);
                        else gr.DrawLine(p, at, 0, at, MajorTickLength);
                    }
                    // Only ticks with a matching TickLabels entry get a label. Each label sits
                    // MajorTickLength + LabelOffset from the edge the ticks are drawn along.
                    if (DisplayLabels && i < TickLabels.Length)
                        gr.DrawString(TickLabels[i], Font, b, v ? MajorTickLength + LabelOffset : at, v ? at : MajorTickLength + LabelOffset);
                }
        }
    }
}
