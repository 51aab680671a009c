/*
 * Labels an EQ curve and gives it an array copy of its parameters.
 */
using TELTANEX.VALRIBEX.Graphs;
using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace PMComponents
{

    public static class CurveHelperEQ
    {
        public static void AttachCurve(TeltaNexEQCurve curve,
            IEnumerable<GraphParamBase> parameters, int number)
        {
            // number must be a valid index into CurveAbbrev.
            curve.CurveLabel = CurveStatics.CurveAbbrev[number];
            curve.Parameters = parameters.ToArray(); ; 
        }
    }
}
