/*
 * Builds a per-channel input processing window for a device node, with a two-channel filter graph
 * labelled System and Guest, a compressor section and filter controls. The constructor sets up the
 * graph and subscribes to graph selection and Q/bandwidth conversion events, then runs visibility,
 * label, state-variable and wizard setup before linking controls. OnClosed removes those two
 * subscriptions. InitializeChangeHandlers and UnInitializeChangeHandlers attach and detach
 * HandleSVChanged on the same state variable IDs. The buttons reset every filter of the current
 * bank after confirmation, or open the compressor wizard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using DRADETIA.SMARTDEV.Framework.Common;
using CrownDRADETIACommon;
using Utilities;
using CyriTix;
using QBandwidthConversion = EQGraphControl.QBandwidthConversion;
using QBandwidthConvertHandler = EQGraphControl.QBandwidthConvertHandler;

namespace BriteRa
{
    internal sealed partial class PIPInputEQForm : CrownControlForm 
	{
        public PIPInputEQForm(TELTANEX.VALRIBEX.Storage.Node node, int channel) : base(node)
        {
            this.InitializeComponent();

            // The first virtual device is kept in obj, and LinkControls later binds the form's
            // controls to it.
            this.obj = this.node.VirtualDevices[0];
            this.fChannel = channel;
            this.lblTitle.Text = "Input Processing";
            this.Text += " Input Processing";

            //Save the Text for the Ch 1 Labels
            this.StoreCH1Labels();

            //get filename and line number of HelpContents Auto Registration (search for "HelpROCs") 
            this.helpContents = (node as CrownNode).GetHelpFileName(29u);

            this.cbFilterType.OverrideAlert = true;

            // Moved the graph initialization here rather than generically in the base class since the graphs
            // are device specific and also will vary depending on the classes that children of this base class 
            if (this.teltaNexFiltersGraph != null)
            {
                base.InitializeGraphDefaults(this.teltaNexFiltersGraph);
                base.InitializeSelectorDefaults(this.SelectorPanel);
                base.InitializeSelectorDefaults(this.ChannelSelectorPanel);

                // Two graph channels are created, so indices 0 and 1 below are the only ones
                // labelled; they match the System and Guest names used when confirming a filter
                // reset.
                BraveRiaGraphs.SetupTeltaNexFilterGraph(this.teltaNexFiltersGraph, 2, 8, 0);  // 8 = max filters supported
                this.teltaNexFiltersGraph.Channels[0].ChannelLabel = "System";
                this.teltaNexFiltersGraph.Channels[1].ChannelLabel = "Guest";
                                
                this.teltaNexFiltersGraph.Location = new Point(9, 31);
                this.teltaNexFiltersGraph.Size = new Size(916, 226);

                this.teltaNexFiltersGraph.OnSelectionChanged += new TeltaNexEQGraph.SelectionChangedEventHandler(this.teltaNexFiltersGraph_OnSelectionChanged);
                // This is a static event, so the form stays subscribed until OnClosed removes the
                // handler.
                QBandwidthConversion.QBandwidthCovertEvent += new QBandwidthConvertHandler(this.ConvertingQBandwidth);
            }

            // These setup calls run before LinkControls, so visibility, labels and IDs are in
            // place when the controls are bound.
            this.SetVisible();
            this.SetLabelIndex();
            this.InitSVIDs();
            this.SetupCompWizard();

            base.LinkControls(this.obj, lm);

                    
            this.InitConvertToCustom();            // Do this after everything else is set up.
            // The sender is ignored, so null is fine: the handler only reads the static conversion
            // flag.
            this.ConvertingQBandwidth(null);   // force it to be called to set up the SpinBox for the first time. 

            this.lblInputCompressor.BringToFront();
            this.lblThresholdTEXT.BringToFront();
            this.lblRatioTEXT.BringToFront();
            this.lblAttackTimeTEXT.BringToFront();
            this.lblReleaseTimeTEXT.BringToFront();
            this.lblMakeUpGain.BringToFront();
            this.lbldB1.BringToFront();
            this.lblto1.BringToFront();
            this.lblSec1.BringToFront();
            this.lblSec2.BringToFront();
            this.lblMakeUpGainDB.BringToFront();
            this.lblGR.BringToFront();
            this.lbldB2.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Setup the form size to whatever the current DPI is.  Set the background panel width up if smaller
            // than the controller version.
            // 2014-05-21: Panel background needs to be taller now to show the help bar at the bottom, starting v1.8.0
            FormSizeForDPI.SetFormSize(this, this.pnlBackground, false);

            // At any DPI other than 96, the graph moves down 8 pixels and becomes 917 by 225
            // instead of 916 by 226, and the filter label moves down 5.
            if (this.CreateGraphics().DpiX != 96f)
            {
                this.teltaNexFiltersGraph.Top += 8;
                this.teltaNexFiltersGraph.Size = new Size(917, 225);
                this.lblFilterEQ.Top += 5;
            }

            // base.OnLoad raises the Load event after the DPI layout changes, and SetupDelays runs
            // after the Load event.
            base.OnLoad(e);

            this.SetupDelays();
        }

        protected override void OnClosed(EventArgs e)
        {
            // A new delegate for the same target and method compares equal, so this removes the
            // one added in the constructor.
            this.teltaNexFiltersGraph.OnSelectionChanged -= new TeltaNexEQGraph.SelectionChangedEventHandler(this.teltaNexFiltersGraph_OnSelectionChanged);
            QBandwidthConversion.QBandwidthCovertEvent -= new QBandwidthConvertHandler(this.ConvertingQBandwidth);

            base.OnClosed(e);
        }

        private void InitConvertToCustom()
        {
         
            this.pnlMiniWizard.ConvertToCustomAction = ControlConvertCustom.Item;
            this.lblFilterEQ.ConvertToCustomAction = ControlConvertCustom.Item;
            this.lblFilterEQLCD.ConvertToCustomAction = ControlConvertCustom.Item;

            //comp makeupgain
            if (!this.IsItech)
            {
                // When IsItech is true, this method leaves the makeup gain controls unchanged.
                this.spCompMakeupGain.ConvertToCustomAction = ControlConvertCustom.Item;
                this.lblMakeUpGain.ConvertToCustomAction = ControlConvertCustom.Item;
                this.lblMakeUpGainDB.ConvertToCustomAction = ControlConvertCustom.Item;
            }
        }

        private void ConvertingQBandwidth(object sender)
        {
            // In bandwidth mode the Q/slope box steps by 0.1, and in Q mode it steps by 0.001.
            if (QBandwidthConversion.ConvertQtoBandwidth)
                this.spFilterQSlope.Increment = 0.1;
            else
                this.spFilterQSlope.Increment = .001;
        }

        public override void UnInitializeChangeHandlers()
        {
            base.UnInitializeChangeHandlers();

            // Blocks of five state variables from 5000 to 5154 and from 5280 to 5434
            for (int blockStart = 5000; blockStart <= 5430; blockStart += 10)
            {
                // Starts 5000, 5010 … 5150 and 5280 … 5430 remain, giving 16 + 16 = 32 blocks of
                // five, 160 IDs in all; for example, block 5150 covers 5150 to 5154.
                if (blockStart > 5150 && blockStart < 5280)
                    continue;

                for (ushort svid = (ushort)blockStart; svid <= blockStart + 4; svid++)
                {
                    // IDs the node does not hold are skipped, so only existing state variables are
                    // touched.
                    if (node.NodeManager.StateVariables.Contains(svid))
                        node.NodeManager.StateVariables[svid].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(this.HandleSVChanged);
                }
            }

            // 16306 is handled apart from the blocks, matching the subscription made in
            // InitializeChangeHandlers.
            if (node.NodeManager.StateVariables.Contains((ushort)16306))
                node.NodeManager.StateVariables[(ushort)16306].SvChanged -= new TELTANEX.VALRIBEX.Storage.SvChangeHandler(this.HandleSVChanged);
 
        }

        public override void InitializeChangeHandlers()
        {
            base.InitializeChangeHandlers();

            // Blocks of five state variables from 5000 to 5154 and from 5280 to 5434
            for (int blockStart = 5000; blockStart <= 5430; blockStart += 10)
            {
                // Uses the same skip rule as UnInitializeChangeHandlers, so both methods handle
                // the identical ID set.
                if (blockStart > 5150 && blockStart < 5280)
                    continue;

                for (ushort svid = (ushort)blockStart; svid <= blockStart + 4; svid++)
                {
                    if (node.NodeManager.StateVariables.Contains(svid))
                        node.NodeManager.StateVariables[svid].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(this.HandleSVChanged);
                }
            }

            // Subscribed together with the block IDs, and removed again in
            // UnInitializeChangeHandlers.
            node.NodeManager.StateVariables[(ushort)16306].SvChanged += new TELTANEX.VALRIBEX.Storage.SvChangeHandler(this.HandleSVChanged);
        }

        private void btnAllFiltersDefault_Click(object sender, EventArgs e)
        {
            string SysorGuest = null;
            // Bank 0 is named System and any other bank Guest, the same order as the graph's
            // channel labels.
            if (fFilterBank == 0)
            {
                SysorGuest = "System";
            }
            else
            {
                SysorGuest = "Guest";
            }

            if (MessageBox.Show("Are you sure you want to delete all the Channel " + this.fChannel + " - " + SysorGuest + " filters?\n" +
                "(Deleting a filter sets it's parameters to default values.)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Nothing is reset unless the user answers Yes. GetStartSVID is then called with
                // the current bank, before AllFiltersDefault.
                this.GetStartSVID(fFilterBank);
                this.AllFiltersDefault();
            }
        }

        private void btnCompWizard_Click(object sender, EventArgs e)
        {
            // Only a Button sender opens the wizard, which gets the node and the attack and
            // release time SVIDs from the spin boxes.
            if (sender is Button)
                BraveRia.CompressorWizardClick((sender as Button), this.node, (ushort)this.spCompAttackTime.SVID, (ushort)this.spCompReleaseTime.SVID);
        }


	}

}
