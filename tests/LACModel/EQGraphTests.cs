/*
 * Checks the EQ graph's curve math and colour handling. A peaking band's summed gain equals its
 * set gain at its centre frequency and nearly vanishes a decade below. Greying a colour through
 * the grey matrix gives a fixed colour, and a NaN Q falls back to the default Q's slope.
 */
using System;
using System.Drawing;
using EQGraphControl;
using Xunit;

namespace Tests.LACModel
{
    public class EQGraphTests
    {
        [Fact]
        public void PeakingBandOnAGraphHasItsGainAtItsCentreFrequency()
        {
            var band = new ParametricEQCurve { CenterFreq = 2500, Q = 2, GainDB = -7.5 };
            var graph = new EQGraph { Width = 400, Height = 200 };
            band.ParentGraph = graph;
            graph.Channels = new[] { new EQChannel { Curves = new EQCurve[] { band }, ParentGraph = graph } };
            // The graph is drawn once to an off-screen bitmap before any gain is read.
            using (var bmp = new Bitmap(400, 200))
                graph.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 200));

            Assert.Equal(-7.5, graph.Channels[0].CalcGain(2500), 6);
            Assert.InRange(graph.Channels[0].CalcGain(250), -0.5, 0);
        }

        [Fact]
        public void GreyingRedOnAGreyedControlGivesADimPartlySeeThroughGrey()
        {
            var channel = new EQChannel { Greyed = true };

            Assert.Equal(Color.FromArgb(153, 51, 51, 51), channel.AdjustColor(Color.Red, GraphControl.greyMatrix));
        }

        [Fact]
        public void SlopeOfAnUnknownQIsTheDefaultQsSlope()
        {
            Assert.Equal(FilterMath.QToSlope(FilterMath.DefaultQ, 6), FilterMath.QToSlope(double.NaN, 6));
        }
    }
}
