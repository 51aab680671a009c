using System;
using System.Drawing;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using CrownDRADETIACommon;
using CurveSelectionEventArgs = EQGraphControl.CurveSelectionEventArgs;

namespace BriteRa
{
    // The designer half of the input processing window is not in the tree: rebuilt plainly from
    // what the other half uses: the filter graph of the channel's two EQ banks (System, Guest),
    // the filter controls and the input compressor (threshold, on, attack, ratio at 2090/3090 +0,
    // +1, +2, +5 as CrownBase's compressor buddies; release and make-up gain at +3, +4).
    internal sealed partial class PIPInputEQForm
    {
        private System.ComponentModel.IContainer components = null;
        private TeltaNexPanel pnlBackground;
        private TeltaNexEQGraph teltaNexFiltersGraph;
        private TeltaNexSelectorPanel SelectorPanel;
        private TeltaNexSelectorPanel ChannelSelectorPanel;
        private TeltaNexLabel lblFilterEQ;
        private TeltaNexLabel lblFilterEQLCD;
        private TeltaNexComboBox cbFilterType;
        private TeltaNexSpinner spFilterQSlope;
        private Button btnAllFiltersDefault;
        private TeltaNexPanel pnlMiniWizard;
        private TeltaNexLabel lblInputCompressor;
        private TeltaNexLabel lblThresholdTEXT;
        private TeltaNexSpinner spCompThreshold;
        private TeltaNexLabel lbldB1;
        private TeltaNexLabel lblRatioTEXT;
        private TeltaNexSpinner spCompRatio;
        private TeltaNexLabel lblto1;
        private TeltaNexLabel lblAttackTimeTEXT;
        private TeltaNexSpinner spCompAttackTime;
        private TeltaNexLabel lblSec1;
        private TeltaNexLabel lblReleaseTimeTEXT;
        private TeltaNexSpinner spCompReleaseTime;
        private TeltaNexLabel lblSec2;
        private TeltaNexLabel lblMakeUpGain;
        private TeltaNexSpinner spCompMakeupGain;
        private TeltaNexLabel lblMakeUpGainDB;
        private TeltaNexLabel lblGR;
        private TeltaNexGradMeter gmCompGainReduction;
        private TeltaNexLabel lbldB2;
        private Button btnCompWizard;

        private TELTANEX.VALRIBEX.Storage.Object obj;
        private int fChannel;
        private int fFilterBank;
        private ushort fStartSVID;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.pnlBackground = new TeltaNexPanel();
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.AutoScroll = true;
            this.pnlBackground.Size = new Size(940, 420);
            this.teltaNexFiltersGraph = new TeltaNexEQGraph();
            this.teltaNexFiltersGraph.Name = "teltaNexFiltersGraph";
            this.teltaNexFiltersGraph.BlockFont = new System.Drawing.Font("Arial", 7F);
            this.teltaNexFiltersGraph.Location = new System.Drawing.Point(8, 32);
            this.teltaNexFiltersGraph.Size = new System.Drawing.Size(920, 216);
            this.pnlBackground.Controls.Add(this.teltaNexFiltersGraph);
            this.SelectorPanel = new TeltaNexSelectorPanel();
            this.SelectorPanel.Name = "SelectorPanel";
            this.SelectorPanel.Location = new System.Drawing.Point(8, 252);
            this.SelectorPanel.Size = new System.Drawing.Size(300, 28);
            this.pnlBackground.Controls.Add(this.SelectorPanel);
            this.ChannelSelectorPanel = new TeltaNexSelectorPanel();
            this.ChannelSelectorPanel.Name = "ChannelSelectorPanel";
            this.ChannelSelectorPanel.Location = new System.Drawing.Point(312, 252);
            this.ChannelSelectorPanel.Size = new System.Drawing.Size(300, 28);
            this.pnlBackground.Controls.Add(this.ChannelSelectorPanel);
            this.lblFilterEQ = new TeltaNexLabel();
            this.lblFilterEQ.Name = "lblFilterEQ";
            this.lblFilterEQ.Location = new System.Drawing.Point(616, 252);
            this.lblFilterEQ.Size = new System.Drawing.Size(110, 20);
            this.lblFilterEQ.Text = "FilterEQ";
            this.pnlBackground.Controls.Add(this.lblFilterEQ);
            this.lblFilterEQLCD = new TeltaNexLabel();
            this.lblFilterEQLCD.Name = "lblFilterEQLCD";
            this.lblFilterEQLCD.Location = new System.Drawing.Point(730, 252);
            this.lblFilterEQLCD.Size = new System.Drawing.Size(110, 20);
            this.lblFilterEQLCD.Text = "FilterEQLCD";
            this.pnlBackground.Controls.Add(this.lblFilterEQLCD);
            this.cbFilterType = new TeltaNexComboBox();
            this.cbFilterType.Name = "cbFilterType";
            this.cbFilterType.Location = new System.Drawing.Point(8, 284);
            this.cbFilterType.Size = new System.Drawing.Size(110, 20);
            this.pnlBackground.Controls.Add(this.cbFilterType);
            this.spFilterQSlope = new TeltaNexSpinner();
            this.spFilterQSlope.Name = "spFilterQSlope";
            this.spFilterQSlope.Location = new System.Drawing.Point(122, 284);
            this.spFilterQSlope.Size = new System.Drawing.Size(110, 20);
            this.pnlBackground.Controls.Add(this.spFilterQSlope);
            this.btnAllFiltersDefault = new Button();
            this.btnAllFiltersDefault.Name = "btnAllFiltersDefault";
            this.btnAllFiltersDefault.Location = new System.Drawing.Point(236, 284);
            this.btnAllFiltersDefault.Size = new System.Drawing.Size(90, 22);
            this.btnAllFiltersDefault.Text = "All Filters Default";
            this.pnlBackground.Controls.Add(this.btnAllFiltersDefault);
            this.pnlMiniWizard = new TeltaNexPanel();
            this.pnlMiniWizard.Name = "pnlMiniWizard";
            this.pnlMiniWizard.Location = new System.Drawing.Point(330, 284);
            this.pnlMiniWizard.Size = new System.Drawing.Size(300, 60);
            this.pnlBackground.Controls.Add(this.pnlMiniWizard);
            this.lblInputCompressor = new TeltaNexLabel();
            this.lblInputCompressor.Name = "lblInputCompressor";
            this.lblInputCompressor.Location = new System.Drawing.Point(634, 284);
            this.lblInputCompressor.Size = new System.Drawing.Size(110, 20);
            this.lblInputCompressor.Text = "Input Compressor";
            this.pnlBackground.Controls.Add(this.lblInputCompressor);
            this.lblThresholdTEXT = new TeltaNexLabel();
            this.lblThresholdTEXT.Name = "lblThresholdTEXT";
            this.lblThresholdTEXT.Location = new System.Drawing.Point(748, 284);
            this.lblThresholdTEXT.Size = new System.Drawing.Size(110, 20);
            this.lblThresholdTEXT.Text = "Threshold";
            this.pnlBackground.Controls.Add(this.lblThresholdTEXT);
            this.spCompThreshold = new TeltaNexSpinner();
            this.spCompThreshold.Name = "spCompThreshold";
            this.spCompThreshold.Location = new System.Drawing.Point(8, 348);
            this.spCompThreshold.Size = new System.Drawing.Size(110, 20);
            this.pnlBackground.Controls.Add(this.spCompThreshold);
            this.lbldB1 = new TeltaNexLabel();
            this.lbldB1.Name = "lbldB1";
            this.lbldB1.Location = new System.Drawing.Point(122, 348);
            this.lbldB1.Size = new System.Drawing.Size(110, 20);
            this.lbldB1.Text = "dB";
            this.pnlBackground.Controls.Add(this.lbldB1);
            this.lblRatioTEXT = new TeltaNexLabel();
            this.lblRatioTEXT.Name = "lblRatioTEXT";
            this.lblRatioTEXT.Location = new System.Drawing.Point(236, 348);
            this.lblRatioTEXT.Size = new System.Drawing.Size(110, 20);
            this.lblRatioTEXT.Text = "Ratio";
            this.pnlBackground.Controls.Add(this.lblRatioTEXT);
            this.spCompRatio = new TeltaNexSpinner();
            this.spCompRatio.Name = "spCompRatio";
            this.spCompRatio.Location = new System.Drawing.Point(350, 348);
            this.spCompRatio.Size = new System.Drawing.Size(110, 20);
            this.pnlBackground.Controls.Add(this.spCompRatio);
            this.lblto1 = new TeltaNexLabel();
            this.lblto1.Name = "lblto1";
            this.lblto1.Location = new System.Drawing.Point(464, 348);
            this.lblto1.Size = new System.Drawing.Size(110, 20);
            this.lblto1.Text = "to 1";
            this.pnlBackground.Controls.Add(this.lblto1);
            this.lblAttackTimeTEXT = new TeltaNexLabel();
            this.lblAttackTimeTEXT.Name = "lblAttackTimeTEXT";
            this.lblAttackTimeTEXT.Location = new System.Drawing.Point(578, 348);
            this.lblAttackTimeTEXT.Size = new System.Drawing.Size(110, 20);
            this.lblAttackTimeTEXT.Text = "Attack Time";
            this.pnlBackground.Controls.Add(this.lblAttackTimeTEXT);
            this.spCompAttackTime = new TeltaNexSpinner();
            this.spCompAttackTime.Name = "spCompAttackTime";
            this.spCompAttackTime.Location = new System.Drawing.Point(692, 348);
            this.spCompAttackTime.Size = new System.Drawing.Size(110, 20);
            this.pnlBackground.Controls.Add(this.spCompAttackTime);
            this.lblSec1 = new TeltaNexLabel();
            this.lblSec1.Name = "lblSec1";
            this.lblSec1.Location = new System.Drawing.Point(806, 348);
            this.lblSec1.Size = new System.Drawing.Size(110, 20);
            this.lblSec1.Text = "Sec";
            this.pnlBackground.Controls.Add(this.lblSec1);
            this.lblReleaseTimeTEXT = new TeltaNexLabel();
            this.lblReleaseTimeTEXT.Name = "lblReleaseTimeTEXT";
            this.lblReleaseTimeTEXT.Location = new System.Drawing.Point(8, 372);
            this.lblReleaseTimeTEXT.Size = new System.Drawing.Size(110, 20);
            this.lblReleaseTimeTEXT.Text = "Release Time";
            this.pnlBackground.Controls.Add(this.lblReleaseTimeTEXT);
            this.spCompReleaseTime = new TeltaNexSpinner();
            this.spCompReleaseTime.Name = "spCompReleaseTime";
            this.spCompReleaseTime.Location = new System.Drawing.Point(122, 372);
            this.spCompReleaseTime.Size = new System.Drawing.Size(110, 20);
            this.pnlBackground.Controls.Add(this.spCompReleaseTime);
            this.lblSec2 = new TeltaNexLabel();
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Location = new System.Drawing.Point(236, 372);
            this.lblSec2.Size = new System.Drawing.Size(110, 20);
            this.lblSec2.Text = "Sec";
            this.pnlBackground.Controls.Add(this.lblSec2);
            this.lblMakeUpGain = new TeltaNexLabel();
            this.lblMakeUpGain.Name = "lblMakeUpGain";
            this.lblMakeUpGain.Location = new System.Drawing.Point(350, 372);
            this.lblMakeUpGain.Size = new System.Drawing.Size(110, 20);
            this.lblMakeUpGain.Text = "Make-Up Gain";
            this.pnlBackground.Controls.Add(this.lblMakeUpGain);
            this.spCompMakeupGain = new TeltaNexSpinner();
            this.spCompMakeupGain.Name = "spCompMakeupGain";
            this.spCompMakeupGain.Location = new System.Drawing.Point(464, 372);
            this.spCompMakeupGain.Size = new System.Drawing.Size(110, 20);
            this.pnlBackground.Controls.Add(this.spCompMakeupGain);
            this.lblMakeUpGainDB = new TeltaNexLabel();
            this.lblMakeUpGainDB.Name = "lblMakeUpGainDB";
            this.lblMakeUpGainDB.Location = new System.Drawing.Point(578, 372);
            this.lblMakeUpGainDB.Size = new System.Drawing.Size(110, 20);
            this.lblMakeUpGainDB.Text = "dB";
            this.pnlBackground.Controls.Add(this.lblMakeUpGainDB);
            this.lblGR = new TeltaNexLabel();
            this.lblGR.Name = "lblGR";
            this.lblGR.Location = new System.Drawing.Point(692, 372);
            this.lblGR.Size = new System.Drawing.Size(110, 20);
            this.lblGR.Text = "Gain Reduction";
            this.pnlBackground.Controls.Add(this.lblGR);
            this.gmCompGainReduction = new TeltaNexGradMeter();
            this.gmCompGainReduction.Name = "gmCompGainReduction";
            this.gmCompGainReduction.Location = new System.Drawing.Point(806, 372);
            this.gmCompGainReduction.Size = new System.Drawing.Size(20, 120);
            this.pnlBackground.Controls.Add(this.gmCompGainReduction);
            this.lbldB2 = new TeltaNexLabel();
            this.lbldB2.Name = "lbldB2";
            this.lbldB2.Location = new System.Drawing.Point(830, 372);
            this.lbldB2.Size = new System.Drawing.Size(110, 20);
            this.lbldB2.Text = "dB";
            this.pnlBackground.Controls.Add(this.lbldB2);
            this.btnCompWizard = new Button();
            this.btnCompWizard.Name = "btnCompWizard";
            this.btnCompWizard.Location = new System.Drawing.Point(8, 496);
            this.btnCompWizard.Size = new System.Drawing.Size(90, 22);
            this.btnCompWizard.Text = "Compressor Wizard";
            this.pnlBackground.Controls.Add(this.btnCompWizard);
            this.btnAllFiltersDefault.Click += new EventHandler(this.btnAllFiltersDefault_Click);
            this.ChannelSelectorPanel.SelectionChanged += new EventHandler(this.ChannelSelectorPanel_SelectionChanged);
            this.ClientSize = new Size(940, 420);
            this.Controls.Add(this.pnlBackground);
            this.pnlBackground.BringToFront();
            this.Name = "PIPInputEQForm";
            this.ResumeLayout(false);
        }

        /// <summary>The first filter of an EQ bank (0 System, 1 Guest) of the channel; kept for AllFiltersDefault.</summary>
        private ushort GetStartSVID(int bank)
        {
            fStartSVID = (ushort)((fChannel == 1 ? 5000 : 5280) + 80 * bank);
            return fStartSVID;
        }

        /// <summary>Sets the eight filters of the bank GetStartSVID chose to their defaults.</summary>
        private void AllFiltersDefault()
        {
            for (int filter = 0; filter < 8; filter++)
                (node as CrownNode).SetOneFilterToDefault((ushort)(fStartSVID + 10 * filter));
        }

        private void StoreCH1Labels()
        {
            lblFilterEQLCD.Text = "Channel " + fChannel;
        }

        /// <summary>I-Tech nodes have no compressor make-up gain.</summary>
        private void SetVisible()
        {
            spCompMakeupGain.Visible = lblMakeUpGain.Visible = lblMakeUpGainDB.Visible = !IsItech;
        }

        private void SetLabelIndex()
        {
            lblFilterEQ.Text = "EQ Filter - 1";
        }

        /// <summary>The compressor controls and both banks' curves take the channel's state variables.</summary>
        private void InitSVIDs()
        {
            InitializeControl(spCompThreshold, true, fChannel, 2090, 3090);
            InitializeControl(spCompAttackTime, true, fChannel, 2092, 3092);
            InitializeControl(spCompReleaseTime, true, fChannel, 2093, 3093);
            InitializeControl(spCompMakeupGain, !IsItech, fChannel, 2094, 3094);
            InitializeControl(spCompRatio, true, fChannel, 2095, 3095);
            InitializeControl(gmCompGainReduction, true, fChannel, 2096, 3096);
            for (byte bank = 0; bank < 2; bank++)
                BraveRiaGraphs.InitFiltersGraph_EQ_Only(teltaNexFiltersGraph, obj, bank, bank, (byte)(fChannel - 1), GetStartSVID(bank), 0, 2);
        }

        private void SetupCompWizard()
        {
            btnCompWizard.Click += new EventHandler(btnCompWizard_Click);
        }

        /// <summary>The input window has no delay spinners to set units on.</summary>
        private void SetupDelays()
        {
        }

        private void ChannelSelectorPanel_SelectionChanged(object sender, EventArgs e)
        {
            fFilterBank = Math.Max(ChannelSelectorPanel.SelectedChannel - 1, 0);
        }

        private void teltaNexFiltersGraph_OnSelectionChanged(object sender, CurveSelectionEventArgs args)
        {
            if (args._curve != null && args._curve.BandNumber <= 7)
                lblFilterEQ.Text = "EQ Filter - " + (args._curve.BandNumber + 1);
        }

        /// <summary>A filter of the channel changed (or the preset): the curves are read again.</summary>
        private void HandleSVChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
        {
            for (byte bank = 0; bank < 2; bank++)
                BraveRiaGraphs.InitFiltersGraph_EQ_Only(teltaNexFiltersGraph, obj, bank, bank, (byte)(fChannel - 1), GetStartSVID(bank), 0, 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
