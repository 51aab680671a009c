using System.Collections.Generic;
using CrownBenelux;
using TELTANEX.VALRIBEX.Controls;

namespace GarlaRa
{
    /// <summary>The amplifier information panel of an I-Tech HD amplifier.</summary>
    public class VRAmpInfo : CrownBLXAmpInfoPanel
    {
        public VRAmpInfo(List<PanelNode> nodes)
            : base(nodes, GarlaRa.AmpGlobalObjAddress, GarlaRa.ModelSVID, GarlaRa.GlobalThermalSVID)
        {
        }
    }
}
