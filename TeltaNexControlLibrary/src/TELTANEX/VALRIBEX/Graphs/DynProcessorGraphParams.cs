using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The state variables of a compressor curve: enable, threshold and ratio.</summary>
    public class DynProcessorGraphParams : GraphParamBase
    {
        public StateVariableItem ActiveSVI { get; set; }
        public StateVariableItem ThresholdSVI { get; set; }
        public StateVariableItem RatioSVI { get; set; }

        protected override IEnumerable<StateVariableItem> Items()
        {
            return new[] { ActiveSVI, ThresholdSVI, RatioSVI };
        }
    }
}
