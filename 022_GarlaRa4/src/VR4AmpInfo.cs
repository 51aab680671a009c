using System.Collections.Generic;
using CrownBenelux;
using TELTANEX.VALRIBEX.Controls;

namespace GarlaRa4
{
    /// <summary>The general panel of a GarlaRa4 (class 140) amplifier: its model, firmware and global thermal reading.</summary>
    public class VR4AmpInfo : CrownBLXAmpInfoPanel
    {
        public VR4AmpInfo(List<PanelNode> nodes)
            : base(nodes, GarlaRa4.AmpGlobalObjAddress, GarlaRa4.ModelSVID, GarlaRa4.GlobalThermalSVID)
        {
        }
    }
}
