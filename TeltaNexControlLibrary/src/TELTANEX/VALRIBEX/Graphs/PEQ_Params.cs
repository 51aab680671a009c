using System.Collections.Generic;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The state variables of a parametric band: enable, frequency, gain, Q, slope and filter type.</summary>
    public class PEQ_Params : GraphParamBase
    {
        public StateVariableItem _ActiveSVI;
        public StateVariableItem _FrequencySVI;
        public StateVariableItem _GainSVI;
        public StateVariableItem _QSVI;
        public StateVariableItem _SlopeSVI;
        public StateVariableItem _FilterTypeSVI;

        public StateVariableItem ActiveSVI { get { return _ActiveSVI; } }
        public StateVariableItem GainSVI { get { return _GainSVI; } }

        /// <summary>The band's enable variable is non-zero; a band without one counts as active.</summary>
        public bool IsActiveFromStateVariables
        {
            get { return _ActiveSVI == null || _ActiveSVI.SV == null || _ActiveSVI.SV.UnitValue != 0; }
        }

        /// <summary>Key of the frequency variable, the band's identity.</summary>
        public IVenueElementKey PrimarySVKey
        {
            get { return _FrequencySVI != null && _FrequencySVI.SV != null ? _FrequencySVI.SV.Key : null; }
        }

        protected override IEnumerable<StateVariableItem> Items()
        {
            return new[] { _ActiveSVI, _FrequencySVI, _GainSVI, _QSVI, _SlopeSVI, _FilterTypeSVI };
        }
    }
}
