/*
 * Captures a snapshot of a parametric EQ curve's settings at construction, plus a display label
 * for its filter type. The label is found by matching the filter-type state value's current unit
 * string against its option list, and any missing link yields an empty label.
 */
using System.Linq;
using FilterType = EQGraphControl.FilterType;
using TELTANEX.VALRIBEX.Graphs;


namespace TELTANEX.VALRIBEX.Controls.Graphs
{
    public class ParametericEQCurveInfo : IBaseCurveInfo
    {
        public ParametericEQCurveInfo(TeltaNexParametricEQCurve eqCurve)
        {
            Filter = eqCurve.Filter;
            FilterTypeDisplay = GetFilterTypeLabel(eqCurve);
            CenterFreq = eqCurve.CenterFreq;
            GainDB = eqCurve.GainDB;
            Q = eqCurve.Q;
            Slope = eqCurve.Slope;
            IsActive = eqCurve.Active;
        }

        /// <summary>
        /// These values are set only by the constructor and cannot be changed from outside the
        /// class.
        /// </summary>
        public FilterType Filter { get; private set; }
        public string FilterTypeDisplay { get; private set; }
        public double CenterFreq { get; private set; }
        public double GainDB { get; private set; }
        public double Q { get; private set; }
        public double Slope { get; private set; }
        public bool IsActive { get; private set; }

        /// <summary>
        /// Returns the filter type string for the given eqCurve.
        /// </summary>
        /// <param name="eqCurve">eqCurve object that contains FilterType's state variable</param>
        /// <returns>filter type string</returns>
        private string GetFilterTypeLabel(TeltaNexParametricEQCurve eqCurve)
        {
            var filterTypeDisplay = string.Empty;

            var parameters = eqCurve.Parameters;
            // Only the first parameter entry is consulted; a null or empty list gives an empty
            // label.
            if (parameters is not null && parameters.Count() > 0)
            {
                // A first entry that is not PEQ_Params becomes null and falls through to the empty
                // label.
                var peqParameters = parameters[0] as PEQ_Params;
                if (peqParameters?._FilterTypeSVI is not null)
                {
                    var filterTypeSV = peqParameters._FilterTypeSVI.SV;
                    if (filterTypeSV is not null)
                    {
                        var filterTypeStr = filterTypeSV.GetUnitString();

                        // The first option whose UnitString equals the current one supplies the
                        // label; with no match the label stays empty.
                        var sdata = filterTypeSV.GetList().Where(x => x.UnitString == filterTypeStr).FirstOrDefault();
                        if (sdata is not null)
                        {
                            filterTypeDisplay = sdata.Label;
                        }
                    }
                }
            }

            return filterTypeDisplay;
        }
    }
}
