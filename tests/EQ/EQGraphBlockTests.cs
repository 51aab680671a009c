/*
 * Checks that selecting a curve in EQGraph gives every curve of the selected channel its own
 * block, in the curves' order, including a curve that is not a ParametricEQCurve.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using EQGraphControl;
using Xunit;

namespace Tests.EQ
{
    public class EQGraphBlockTests
    {
        // A curve of no parametric kind (as a bandpass).
        private class FlatCurve : EQCurve
        {
            /// <summary>
            /// Constant unit gain, zero phase, and no drawing: just enough to act as a curve that
            /// is not a ParametricEQCurve.
            /// </summary>
            public override double ComputeGain(double frequency) { return 1; }
            public override void ComputeGainPhase(double frequency, out double Mag, out double Phase) { Mag = 1; Phase = 0; }
            public override void DrawNubs(Graphics graphGr) { }
            public override void DrawLabels(Graphics graphGr) { }
            public override void ResetCurve() { }
        }

        [Fact]
        public void EachCurveOfTheSelectedChannelGetsItsOwnBlock()
        {
            EQCurve[] curves = { new FlatCurve(), new ParametricEQCurve(), new ParametricEQCurve() };
            using (var graph = new EQGraph())
            {
                graph.Channels = new[] { new EQChannel { Curves = curves } };
                graph.SetSelectedCurve(1, 0, null);
                // _blocks is a non-public instance field, so reflection reads it.
                var blocks = (EQBlock[])typeof(EQGraph).GetField("_blocks", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(graph);
                Assert.Equal(curves, blocks.Select(b => b.Curve).ToArray());
            }
        }
    }
}
