/*
 * Groups the seven state-variable items of a bandpass curve; the base class reads them through
 * Items, drops unset ones and orders the rest by nub id, so the order listed here does not decide
 * the order callers see.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The state variables of a bandpass curve: its high-pass and low-pass edges and its gain.</summary>
    public class Bandpass_Params : GraphParamBase
    {
        public StateVariableItem _BandpassGainSVI;
        public StateVariableItem _HighpassEnabledSVI;
        public StateVariableItem _HighpassFrequencySVI;
        public StateVariableItem _HighpassSlopeTypeSVI;
        public StateVariableItem _LowpassEnabledSVI;
        public StateVariableItem _LowpassFrequencySVI;
        public StateVariableItem _LowpassSlopeTypeSVI;

        /// <summary>
        /// Every field is listed, set or not; the base class filters out nulls, so a curve bound to
        /// only some of these variables simply leaves the others null.
        /// </summary>
        protected override IEnumerable<StateVariableItem> Items()
        {
            return new[] { _BandpassGainSVI, _HighpassEnabledSVI, _HighpassFrequencySVI, _HighpassSlopeTypeSVI,
                _LowpassEnabledSVI, _LowpassFrequencySVI, _LowpassSlopeTypeSVI };
        }
    }
}
