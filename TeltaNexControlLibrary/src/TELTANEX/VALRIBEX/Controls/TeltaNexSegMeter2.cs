using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A segmented meter: the gradient meter drawn as SegmentCount lit segments.</summary>
    public class TeltaNexSegMeter2 : TeltaNexGradMeter
    {
        public int SegmentCount { get; set; } = 10;

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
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
