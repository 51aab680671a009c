/*
 * Picks the master panel for a form: the channel in the low 16 bits of the form's object address
 * chooses the panel, but only when the node with the most channels has class ID 140; otherwise the
 * result is null.
 */
using System.Collections.Generic;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace GarlaRa4
{
    public class VR4MasterFormManager : MasterControlPanel
    {
        public static MasterControlPanel GetMasterFormProxy(FormId frmID, List<PanelNode> nodeList)
        {
            byte dummy, channel, direction;
            ushort classID = 0;

            // Only the channel output selects the panel below.
            BraveRia.SplitObjectAddress(frmID.obj & 0xFFFF, out dummy, out direction, out channel);

            Node firstNode = BraveRia.GetNodeWithMostChannels(nodeList);
            // With no node found, classID stays 0, so the method returns null.
            if (firstNode != null)
            {
                classID = firstNode.NodeManager.ClassID;
            }

            if (classID == 140)
            {
                // A channel matching neither panel case falls to default and yields null.
                switch ((CrownBeneluxMCH.ITHD4Panels)channel)
                {
                    case CrownBeneluxMCH.ITHD4Panels.SignalGenerator:
                        {
                            return new VR4SignalGenerator(nodeList);
                        }
                    case CrownBeneluxMCH.ITHD4Panels.General:
                        {
                            return new VR4AmpInfo(nodeList);
                        }
                    default:
                        {
                            return null;
                        }
                }
            }
            return null;
        }
    }
}
