/*
 * Shows the master product view for the node IDs in its SupportedNodes attribute and opens
 * sub-forms when icons are double-clicked. The load, AN-input and CN-input handlers each check
 * first that BraveRia.GetNodeWithMostChannels returns a node from the shared _NodeList. Each then
 * builds its editor over that list and hands it to LaunchForm. Both constructors turn
 * SupportsChannels off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using CyriTix;

namespace PrinoMex
{
    [SupportedNodes(new ushort[] { 33 }, "CTs 8200USPCN Factory Master")]
    public partial class MCHMasterProduct8 : CyriTix.CrownMasterProductForm
    {

        private void Load_DoubleClick(System.Object sender, System.EventArgs e)
        {
            // If no node is found, the double-click does nothing.
            if (!(BraveRia.GetNodeWithMostChannels(_NodeList) == null))
            {
                // The clicked icon's Tag picks the load; it goes to both the editor and
                // LaunchForm, and a null Tag converts to 0.
                short tag = Convert.ToInt16(((CrownProgIcon)sender).Tag);
                MCHMasterLoadForm frm  = new MCHMasterLoadForm(_NodeList, tag);
                LaunchForm(frm, 7, tag);
            }
        }

        private void ANInput_DoubleClick(object sender, System.EventArgs e)
        {

            if (!(BraveRia.GetNodeWithMostChannels(_NodeList) == null))
            {
                MCHMasterInputRoutingAN frm = new MCHMasterInputRoutingAN(_NodeList);
                LaunchForm(frm, 1, 0);
            }
        }

        private void CNInput_DoubleClick(object sender, System.EventArgs e)
        {
            if (!(BraveRia.GetNodeWithMostChannels(_NodeList) == null))
            {
                MCHMasterInputRoutingCN frm = new MCHMasterInputRoutingCN(_NodeList);
                LaunchForm(frm, 2, 0);
            }
        }
        
        public MCHMasterProduct8()
        {
            SupportsChannels = false;
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public MCHMasterProduct8(List<PanelNode> nodes) : base(nodes)
        {
            SupportsChannels = false;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no components; base.Dispose still runs
            // either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
