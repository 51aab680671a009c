using System;
using EQGraphControl;
using Xunit;

namespace Tests.LACModel
{
    public class EQGraphTests
    {
        [Fact]
        public void PeakingBandHasItsGainAtItsCentreFrequency()
        {
            var band = new ParametricEQCurve { CenterFreq = 2500, Q = 2, GainDB = -7.5 };

            Assert.Equal(-7.5, 20 * Math.Log10(band.ComputeGain(2500)), 6);
            Assert.InRange(20 * Math.Log10(band.ComputeGain(250)), -0.5, 0);
        }

        [Fact]
        public void SlopeOfAnUnknownQIsTheDefaultQsSlope()
        {
            Assert.Equal(FilterMath.QToSlope(FilterMath.DefaultQ, 6), FilterMath.QToSlope(double.NaN, 6));
        }
    }
}
