using System;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using CyriTix;
using System.Collections.Generic;
using System.Security.Cryptography;
using Utilities;
using ZenreVo;

namespace GarlaRa
{
    public class VRMasterFormManager : MasterControlPanel
    {
		/// <summary>
		/// Returns null, opening no panel, when no valid node exists, the class is not 76, or the
		/// low byte names neither the signal generator nor the amplifier information panel.
		/// </summary>
		public static MasterControlPanel GetMasterFormProxy(FormId frmID, List<PanelNode> nodeList)
		{
			byte chn;
			byte sec;
			byte ctl;
			System.UInt16 classID = 0;

			// Only the low 16 bits of the object address are split; the panel type comes from the
			// low byte, where LaunchForm puts the form id.
			BraveRia.SplitObjectAddress(frmID.obj & 0xffff, out sec, out ctl, out chn);

			Node firstNode = BraveRia.GetNodeWithMostChannels(nodeList);

			if (firstNode != null)
				classID = firstNode.NodeManager.ClassID;

			// Without a valid first node classID stays 0, so this test fails.
			if (classID == 76)
			{ 
				switch ((ITHDPanels)chn)
				{
					case ITHDPanels.ZONE_SIGNAL_GENERATOR:
						return new VRSignalGenerator(nodeList);
                    case ITHDPanels.ZONE_AMP_INFO:
                        return new VRAmpInfo(nodeList);

					default:
						return null;
				}
			}

			return null;
		}
	}
}
