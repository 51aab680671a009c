using System.Collections.Generic;
using CrownBenelux;
using TELTANEX.VALRIBEX.Controls;

namespace GarlaRa
{
    /// <summary>The amplifier information panel of a GarlaRa (class 76) amplifier.</summary>
    public class VRAmpInfo : CrownBLXAmpInfoPanel
    {
        public VRAmpInfo(List<PanelNode> nodes)
            : base(nodes, GarlaRa.ThermalObjAddress, GarlaRa.ModelSVID, GarlaRa.GlobalThermalSVID)
        {
        }
    }
}
