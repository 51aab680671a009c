/*
 * Sets up parametric EQ curves from the shared CurveStatics tables. AttachCurve labels a curve,
 * assigns its parameters and sets its default frequency. SetupDefaultCurve later uses that label
 * to recover the start frequency and activate the curve.
 */
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using System;

namespace PMComponents
{

    public static class CurveHelperPEQ
    {
        public static void SetupDefaultCurve(TeltaNexParametricEQCurve curve)
        {
            // The label is looked up in CurveAbbrev, so AttachCurve must have set it first. A
            // label missing from the table gives index -1, and the lookup then throws.
            curve.CenterFreq = CurveStatics.CurveStartFreq[Array.IndexOf(CurveStatics.CurveAbbrev, curve.CurveLabel)];
            curve.UpdateShadowSVs(2);
            curve.Active = true;
            curve.UpdateShadowSVs(1);
        }

        public static void AttachCurve(TeltaNexParametricEQCurve curve,
            IEnumerable<GraphParamBase> parameters ,  int number)
        {
            // The same number indexes both tables, so a label and its default frequency always
            // come from the same entry.
            curve.CurveLabel = CurveStatics.CurveAbbrev[number];
            curve.Parameters =  parameters.ToArray();
            curve.DefaultFreq = CurveStatics.CurveStartFreq[number];
        }
    }
}
