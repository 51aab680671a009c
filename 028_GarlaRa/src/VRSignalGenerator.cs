using System.Collections.Generic;
using CrownBenelux;
using TELTANEX.VALRIBEX.Controls;

namespace GarlaRa
{
    /// <summary>The signal generator panel of a GarlaRa (class 76) amplifier.</summary>
    public class VRSignalGenerator : CrownBLXSignalGeneratorPanel
    {
        public VRSignalGenerator(List<PanelNode> nodes)
            : base(nodes, GarlaRa.SignalGeneratorAddress, GarlaRa.SigGenOnSVID, GarlaRa.SigGenLevelSVID)
        {
        }
    }
}
