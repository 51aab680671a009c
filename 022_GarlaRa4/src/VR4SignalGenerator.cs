using System.Collections.Generic;
using CrownBenelux;
using TELTANEX.VALRIBEX.Controls;

namespace GarlaRa4
{
    /// <summary>The signal generator panel of a GarlaRa4 (class 140) amplifier: on/off and level.</summary>
    public class VR4SignalGenerator : CrownBLXSignalGeneratorPanel
    {
        public VR4SignalGenerator(List<PanelNode> nodes)
            : base(nodes, GarlaRa4.SignalGeneratorAddress, GarlaRa4.SigGenOnSVID, GarlaRa4.SigGenLevelSVID)
        {
        }
    }
}
