using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The state variables of a bandpass curve: its high-pass and low-pass edges and its gain.</summary>
    public class Bandpass_Params : GraphParamBase
    {
        public StateVariableItem _BandpassGainSVI { get; set; }
        public StateVariableItem _HighpassEnabledSVI { get; set; }
        public StateVariableItem _HighpassFrequencySVI { get; set; }
        public StateVariableItem _HighpassSlopeTypeSVI { get; set; }
        public StateVariableItem _LowpassEnabledSVI { get; set; }
        public StateVariableItem _LowpassFrequencySVI { get; set; }
        public StateVariableItem _LowpassSlopeTypeSVI { get; set; }

        protected override IEnumerable<StateVariableItem> Items()
        {
            return new[] { _BandpassGainSVI, _HighpassEnabledSVI, _HighpassFrequencySVI, _HighpassSlopeTypeSVI,
                _LowpassEnabledSVI, _LowpassFrequencySVI, _LowpassSlopeTypeSVI };
        }
    }
}
