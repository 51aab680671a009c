using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;

namespace WelneTix
{
    /// <summary>
    /// The state variables behind one output's crossover curve: its FIR filter (frequency and
    /// behaviour), its IIR high-pass and low-pass edges (frequency and slope) and the output's
    /// gain and filter families.
    /// </summary>
    public class FIRIIR_Params : GraphParamBase
    {
        public StateVariableItem _FirFrequencySVI;
        public StateVariableItem _FirBehaviourSVI;
        public StateVariableItem _HighpassFrequencySVI;
        public StateVariableItem _HighpassSlopeSVI;
        public StateVariableItem _LowpassFrequencySVI;
        public StateVariableItem _LowpassSlopeSVI;
        public StateVariableItem _HighpassFamilySVI;
        public StateVariableItem _LowpassFamilySVI;
        public StateVariableItem _GainSVI;

        protected override IEnumerable<StateVariableItem> Items()
        {
            return new[] { _FirFrequencySVI, _FirBehaviourSVI, _HighpassFrequencySVI, _HighpassSlopeSVI,
                _LowpassFrequencySVI, _LowpassSlopeSVI, _HighpassFamilySVI, _LowpassFamilySVI, _GainSVI };
        }
    }
}
