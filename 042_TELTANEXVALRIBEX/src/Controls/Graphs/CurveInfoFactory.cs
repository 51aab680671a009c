/*
 * Builds a snapshot object for an EQ curve, which CopyCurveUtility can later apply back.
 */
using TELTANEX.VALRIBEX.Graphs;

namespace TELTANEX.VALRIBEX.Controls.Graphs
{
    public static class CurveInfoFactory
    {
        public static IBaseCurveInfo GetCurveinformation(TeltaNexEQCurve teltanexEqCurve)
        {
            if (teltanexEqCurve is TeltaNexParametricEQCurve)
            {
                return new ParametericEQCurveInfo(teltanexEqCurve as TeltaNexParametricEQCurve);
            }

            // Non-parametric curves yield null.
            return null;
        }
    }
}
