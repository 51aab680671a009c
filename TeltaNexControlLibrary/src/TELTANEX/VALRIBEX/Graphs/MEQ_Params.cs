using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The state variables of a master-EQ band: enable, gain, and the low and high edges' frequency and bandwidth.</summary>
    public class MEQ_Params : GraphParamBase
    {
        public StateVariableItem _ActiveSVI { get; set; }
        public StateVariableItem _GainSVI { get; set; }
        public StateVariableItem _FrequencyLoSVI { get; set; }
        public StateVariableItem _BwLoSVI { get; set; }
        public StateVariableItem _FrequencyHiSVI { get; set; }
        public StateVariableItem _BwHiSVI { get; set; }

        protected override IEnumerable<StateVariableItem> Items()
        {
            return new[] { _ActiveSVI, _GainSVI, _FrequencyLoSVI, _BwLoSVI, _FrequencyHiSVI, _BwHiSVI };
        }
    }
}
