/*
 * Copies frequency, gain, Q, slope and active state from a parametric snapshot onto a parametric
 * curve; the filter type and its label are not restored.
 */
using TELTANEX.VALRIBEX.Graphs;

namespace TELTANEX.VALRIBEX.Controls.Graphs
{
    public static class CopyPEQ
    {
        public static void Copy(TeltaNexParametricEQCurve eqCurve, ParametericEQCurveInfo copiedParametricCurveInfo)
        {
            if (eqCurve == null || copiedParametricCurveInfo == null)
                return;

            eqCurve.CenterFreq = copiedParametricCurveInfo.CenterFreq;
            // When IsArraySizeComp is set, gain is truncated toward zero, e.g. -3.7 becomes -3.
            eqCurve.GainDB = eqCurve.IsArraySizeComp ? (int)copiedParametricCurveInfo.GainDB : copiedParametricCurveInfo.GainDB;
            eqCurve.Q = copiedParametricCurveInfo.Q;
            eqCurve.Slope = copiedParametricCurveInfo.Slope;
            eqCurve.Active = copiedParametricCurveInfo.IsActive;
        }
    }
}
