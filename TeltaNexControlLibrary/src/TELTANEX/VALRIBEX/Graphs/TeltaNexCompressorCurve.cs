using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The compressor curve of a dynamics graph: one set of enable/threshold/ratio variables per channel shown.</summary>
    public class TeltaNexCompressorCurve : TeltaNexEQCurve
    {
        public List<DynProcessorGraphParams> ParameterList { get; } = new List<DynProcessorGraphParams>();

        /// <summary>Binds the curve to the variables of ParameterList (after it changed).</summary>
        public void AssignParameters()
        {
            Parameters = ParameterList.ToArray();
        }
    }
}
