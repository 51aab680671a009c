using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A segmented meter: the gradient meter drawn as SegmentCount lit segments.</summary>
    public class TeltaNexSegMeter2 : TeltaNexGradMeter
    {
        public int SegmentCount { get; set; } = 10;

        /// <summary>Width of the frame around the segments.</summary>
        public int TeltaNexBorder { get; set; }

        /// <summary>Room kept clear beside the segments (left of a vertical meter, under a horizontal one) for the scale.</summary>
        public int ScaleSpace { get; set; }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            using (Brush clear = new SolidBrush(BackColor))
            {
                if (ScaleSpace > 0)
                    gr.FillRectangle(clear, Orientation == MeterOrientation.Horizontal ? new Rectangle(0, Height - ScaleSpace, Width, ScaleSpace) : new Rectangle(0, 0, ScaleSpace, Height));
                if (TeltaNexBorder > 0)
                    using (Pen frame = new Pen(BackColor, TeltaNexBorder * 2))
                        gr.DrawRectangle(frame, ClientRectangle);
            }
            if (SegmentCount < 2) return;
            using (Pen p = new Pen(BackColor))
                for (int i = 1; i < SegmentCount; i++)
                {
                    if (Orientation == MeterOrientation.Horizontal) gr.DrawLine(p, Width * i / SegmentCount, 0, Width * i / SegmentCount, Height);
                    else gr.DrawLine(p, 0, Height * i / SegmentCount, Width, Height * i / SegmentCount);
                }
        }
    }
}
