/*
 * Restores a saved curve snapshot onto a live EQ curve, picking the copier by curve type.
 */
using TELTANEX.VALRIBEX.Graphs;

namespace TELTANEX.VALRIBEX.Controls.Graphs
{
    public static class CopyCurveUtility
    {
        public static void CopyCurve(TeltaNexEQCurve eqCurve, IBaseCurveInfo copiedCurveInfo)
        {
            // Non-parametric curves are left unchanged.
            if (eqCurve is TeltaNexParametricEQCurve)
                CopyPEQ.Copy(eqCurve as TeltaNexParametricEQCurve, copiedCurveInfo as ParametericEQCurveInfo);
        }
    }
}
