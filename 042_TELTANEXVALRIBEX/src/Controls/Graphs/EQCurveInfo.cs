using Caliburn.Micro;
using FilterType = EQGraphControl.FilterType;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Linq;
using Utilities;

namespace TELTANEX.VALRIBEX.Controls.Graphs
{
    /// <summary>
    /// This class maps out a subset of 'TeltaNexParametricEQCurve' properties for two key reasons:
    /// 1) Some of the display logic is easier to manage on a 1:1 object level
    /// 2) Maintenance - it's easier to make changes to this, vs a more complex 'TeltaNexParametricEQCurve'
    /// </summary>
    public class EQCurveInfo
    {
        /// <summary>
        /// Initialize this instance of EQCurveInfo, with provided TeltaNexParametricEQCurve values.
        /// </summary>
        /// <param name="eqCurve"></param>
        public EQCurveInfo(TeltaNexParametricEQCurve eqCurve)
        {
            // Values are copied once at construction, so this summary never reflects later changes
            // to the curve; build a new instance to refresh it.
            this.Filter = eqCurve.Filter;
            this.FilterTypeDisplay = GetFilterTypeLabel(eqCurve);
            this.CenterFreq = eqCurve.CenterFreq;
            this.GainDB = eqCurve.GainDB;
            this.Q = eqCurve.Q;
            this.Slope = eqCurve.Slope;
            this.IsActive = eqCurve.Active;
        }

        #region public properties

        /// <summary>
        /// FilterType, enum representing active filter.
        /// </summary>
        public FilterType Filter { get; private set; }

        /// <summary>
        /// FilterType, String value of active filter.
        /// </summary>
        public string FilterTypeDisplay { get; private set; }

        /// <summary>
        /// Frequency.
        /// </summary>
        public double CenterFreq { get; private set; }
        
        /// <summary>
        /// GainDB.
        /// </summary>
        public double GainDB { get; private set; }

        /// <summary>
        /// Q is copied as read from the curve, with no range check here.
        /// </summary>
        public double Q { get; private set; }

        public double Slope { get; private set; }
        
        /// <summary>
        /// IsActive.
        /// </summary>
        public bool IsActive { get; private set; }
        #endregion public properties

        #region private methods

        /// <summary>
        /// Reads the filter type's display text from the curve's bound state variable.
        /// </summary>
        private string GetFilterTypeLabel(TeltaNexParametricEQCurve eqCurve)
        {
            string filterTypeLabel = string.Empty;
            GraphParamBase[] parameters = eqCurve.Parameters;

            // Only the first parameter set is read; a curve with no parameters gives an empty
            // label rather than an exception.
            if(parameters != null && parameters.Count() > 0)
            {
                // The label comes only from a PEQ_Params entry; any other parameter type leaves
                // the label empty.
                PEQ_Params peqParams = parameters[0] as PEQ_Params;
                if(peqParams != null)
                {
                    StateVariableBindingInformation sviFilterType = peqParams._FilterTypeSVI;
                    if (sviFilterType != null)
                    {
                        StateVariable sv = sviFilterType.SV;
                        if(sv != null)
                        {
                            // Any missing link in the parameter, binding or state variable chain
                            // leaves the label as an empty string, never null.
                            filterTypeLabel = sv.GetUnitString(Foundation.eSvUnits.None, "", false);
                        }
                    }
                  
                }

            }

            return filterTypeLabel;
        }

        #endregion private methods
    }

}
