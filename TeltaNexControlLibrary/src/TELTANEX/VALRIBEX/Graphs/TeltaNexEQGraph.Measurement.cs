/*
 * Turns measurement data into pixel polylines drawn over the EQ graph. SetMeasurementData keeps
 * one live channel, and SetCaptureTraceData adds each captured trace once. Both rebuild curve data
 * through BuildCurveData and repaint, and OnPaint draws every stored trace and then the live
 * channel over the graph.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// Measurement curves over the EQ curves: the live channel and captured traces. Their data
    /// points (frequency, dB or degrees) become the channel's CurveData in graph pixels, split
    /// where points are blanked for low coherence, and CohCurveData from the coherence (0..1 over
    /// the graph height); the visible ones are drawn after the graph.
    /// </summary>
    public partial class TeltaNexEQGraph
    {
        IMeasurementChannelBase _measurementChannel;
        readonly List<ITrace> _captureTraces = new List<ITrace>();

        public void SetMeasurementData(IMeasurementParamViewModel channel, bool isPhase = false, bool isCohBlankingEnabled = false)
        {
            _measurementChannel = channel;
            // A null channel clears the live channel, and the repaint below still runs so its old
            // lines disappear.
            if (channel != null)
                BuildCurveData(channel, isPhase, isCohBlankingEnabled);
            Invalidate();
        }

        public void SetCaptureTraceData(ITrace trace, bool isPhase, bool isCohBlankingEnabled)
        {
            if (trace == null)
                return;
            // A trace passed again has its data rebuilt in place instead of being listed twice.
            if (!_captureTraces.Contains(trace))
                _captureTraces.Add(trace);
            BuildCurveData(trace, isPhase, isCohBlankingEnabled);
            Invalidate();
        }

        void BuildCurveData(IMeasurementChannelBase channel, bool isPhase, bool isCohBlankingEnabled)
        {
            var curves = new List<PointF[]>();
            var run = new List<PointF>();
            foreach (IDataPoint p in channel.DataCollection ?? new List<IDataPoint>())
            {
                // A blanked point closes the current run, so the drawn line breaks at the gap
                // instead of bridging it.
                if (isCohBlankingEnabled && p.IsBlanked)
                {
                    if (run.Count > 0) curves.Add(run.ToArray());
                    run.Clear();
                    continue;
                }
                // Phase maps +180 degrees to the top and -180 to the bottom: with GraphHeight 360,
                // a Y of 90 gives 90 pixels before the top margin.
                float y = isPhase ? (float)(GraphHeight * (180.0 - p.Y) / 360.0) : ConvertGainToY(p.Y);
                run.Add(new PointF(ConvertFreqToX(p.X) + MarginLeft, y + MarginTop));
            }
            if (run.Count > 0) curves.Add(run.ToArray());
            channel.CurveData = curves;
            // Coherence 1 lies at the top of the plot area and 0 at its bottom.
            channel.CohCurveData = (channel.CohDataCollection ?? new List<IDataPoint>())
                .Select(p => new PointF(ConvertFreqToX(p.X) + MarginLeft, (float)(GraphHeight * (1.0 - p.Y)) + MarginTop)).ToArray();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (IMeasurementChannelBase c in _captureTraces.Cast<IMeasurementChannelBase>().Concat(new[] { _measurementChannel }))
            {
                if (c == null || c.IsHideGraph || c.CurveData == null || c.ChannelInfo == null)
                    continue;
                // Pens are at least one pixel wide, and runs of fewer than two points are skipped
                // because they cannot form a line.
                using (Pen pen = new Pen(c.ChannelInfo.DrawableColor, System.Math.Max(1, c.ChannelInfo.GraphLineThickness)))
                    foreach (PointF[] line in c.CurveData.Where(l => l != null && l.Length > 1))
                        e.Graphics.DrawLines(pen, line);
            }
        }
    }
}
