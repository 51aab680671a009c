using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace BriteRa
{
    // The designer half of the master speaker processing window is not in the tree: rebuilt plainly
    // from what the other half uses (its controls laid out in rows, the filter graph on top, the
    // channel and filter selector strips), with the constructor that sets up the graph and binds
    // the controls to the outputs the window is opened for.
    public partial class PIPMasterSpkrProcForm
    {
        private const byte NumChan = 2;
        private Node node;
        private TELTANEX.VALRIBEX.Storage.Object obj;
        private int fChannel;
        private int fFilterNumber = 1;
        private bool fAllowSVUpdates = true;
        private bool singleChannelMode;
        private ushort[] StartSVIDs = new ushort[] { 5200, 5480 };
        private ushort[] HPSVIDs = new ushort[] { 5160, 5440 };
        private ushort[] LPSVIDs = new ushort[] { 5180, 5460 };
        private ushort[] GainSVIDs = new ushort[] { 2166, 3166 };
        private Image bmpFilterEQLCD, bmpBandPass, bmpOutputDelay, bmpPeakVoltage, bmpRMSPower, bmpBandPassGain;

        private System.ComponentModel.IContainer components;
        private Timer SACTimer;
        private TeltaNexPanel pnlBackground;
        private TeltaNexLabel lblTitle, lblFilterEQ, lblFilterEQLCD, lblBandPass, lblOutputDelay, lblPeakVoltage, lblRMSPower, lblBandPassGain;
        private TeltaNexEQGraph teltaNexFiltersGraph;
        private TeltaNexSelectorPanel SelectorPanel1, ChannelSelector;
        private TeltaNexSelectorButton btnCHSelector1, btnCHSelector2;
        private TeltaNexWidgetPanel WidgetPanel;
        private Button btnCompositeView, btnRestoreDefault;
        private TeltaNexSliderV slOutput;
        private TeltaNexOnOffButton btnOutputMute, btnPolarity, btnPeakEnable, btnDelayBypass, btnRMSEnable, btnHPEnable, btnLPEnable;
        private TeltaNexSpinner spPeakThreshold, spPeakAttack, spPeakRelease, spPowerThreshold, spPowerAttack, spPowerRelease, spNominalImpedance;
        private TeltaNexSpinner spBandpassFreqHP, spBandpassFreqLP, spDelayMs, spDelayFt, spDelayMtrs;
        private TeltaNexComboBox cbBandpassHP, cbBandpassLP;

        /// <summary>The window over the chosen output channels of its nodes.</summary>
        public PIPMasterSpkrProcForm(List<PanelNodeChannel> nodes)
            : base(nodes)
        {
            InitializeComponent();
            titleText = "Speaker Processing";
            singleChannelMode = SupportsChannels;
            InitializeGraphDefaults(teltaNexFiltersGraph);
            BraveRiaGraphs.SetupTeltaNexFilterGraph(teltaNexFiltersGraph, NumChan, 8, 1);
            teltaNexFiltersGraph.OnSelectionChanged += teltaNexFiltersGraph_OnSelectionChanged;
            StoreCH1Labels();
            InitSVIDs(ChannelNodeList);
        }

        /// <summary>Puts a control on the background panel at a place and size.</summary>
        private T Place<T>(T ctrl, string name, int x, int y, int w, int h) where T : Control
        {
            ctrl.Name = name;
            ctrl.Location = new Point(x, y);
            ctrl.Size = new Size(w, h);
            pnlBackground.Controls.Add(ctrl);
            return ctrl;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.SACTimer = new Timer(this.components);
            this.SACTimer.Tick += (s, e) => BraveRia.SACTimerTick(ref btnCompositeView, ref SACTimer);
            this.pnlBackground = new TeltaNexPanel { Name = "pnlBackground", Dock = DockStyle.Fill, AutoScroll = true, Size = new Size(940, 564) };
            this.lblTitle = Place(new TeltaNexLabel(), "lblTitle", 0, 0, 940, 24);
            this.teltaNexFiltersGraph = Place(new TeltaNexEQGraph(), "teltaNexFiltersGraph", 8, 28, 920, 226);
            this.ChannelSelector = Place(new TeltaNexSelectorPanel(), "ChannelSelector", 8, 258, 120, 28);
            this.btnCHSelector1 = new TeltaNexSelectorButton { Name = "btnCHSelector1", Text = "CH1", ChannelNumber = 0, Location = new Point(0, 0), Size = new Size(60, 28) };
            this.btnCHSelector2 = new TeltaNexSelectorButton { Name = "btnCHSelector2", Text = "CH2", ChannelNumber = 1, Location = new Point(60, 0), Size = new Size(60, 28) };
            this.ChannelSelector.Controls.Add(this.btnCHSelector1);
            this.ChannelSelector.Controls.Add(this.btnCHSelector2);
            this.SelectorPanel1 = Place(new TeltaNexSelectorPanel(), "SelectorPanel1", 132, 258, 300, 28);
            this.btnCompositeView = Place(new Button { BackColor = Color.Gray, Text = "Composite View" }, "btnCompositeView", 436, 258, 110, 24);
            this.btnRestoreDefault = Place(new Button { Text = "Delete" }, "btnRestoreDefault", 550, 258, 110, 24);
            this.lblFilterEQLCD = Place(new TeltaNexLabel(), "lblFilterEQLCD", 8, 290, 141, 30);
            this.lblFilterEQ = Place(new TeltaNexLabel(), "lblFilterEQ", 153, 290, 120, 30);
            this.WidgetPanel = Place(new TeltaNexWidgetPanel(), "WidgetPanel", 277, 290, 383, 60);
            this.lblBandPass = Place(new TeltaNexLabel(), "lblBandPass", 8, 356, 141, 24);
            this.btnHPEnable = Place(new TeltaNexOnOffButton(), "btnHPEnable", 8, 384, 70, 22);
            this.spBandpassFreqHP = Place(new TeltaNexSpinner(), "spBandpassFreqHP", 82, 384, 80, 22);
            this.cbBandpassHP = Place(new TeltaNexComboBox(), "cbBandpassHP", 166, 384, 110, 22);
            this.btnLPEnable = Place(new TeltaNexOnOffButton(), "btnLPEnable", 8, 410, 70, 22);
            this.spBandpassFreqLP = Place(new TeltaNexSpinner(), "spBandpassFreqLP", 82, 410, 80, 22);
            this.cbBandpassLP = Place(new TeltaNexComboBox(), "cbBandpassLP", 166, 410, 110, 22);
            this.lblOutputDelay = Place(new TeltaNexLabel(), "lblOutputDelay", 290, 356, 141, 24);
            this.btnDelayBypass = Place(new TeltaNexOnOffButton(), "btnDelayBypass", 290, 384, 80, 22);
            this.spDelayMs = Place(new TeltaNexSpinner(), "spDelayMs", 374, 384, 80, 22);
            this.spDelayFt = Place(new TeltaNexSpinner(), "spDelayFt", 374, 410, 80, 22);
            this.spDelayMtrs = Place(new TeltaNexSpinner(), "spDelayMtrs", 374, 436, 80, 22);
            this.lblPeakVoltage = Place(new TeltaNexLabel(), "lblPeakVoltage", 470, 356, 141, 24);
            this.btnPeakEnable = Place(new TeltaNexOnOffButton(), "btnPeakEnable", 470, 384, 80, 22);
            this.spPeakThreshold = Place(new TeltaNexSpinner(), "spPeakThreshold", 554, 384, 80, 22);
            this.spPeakAttack = Place(new TeltaNexSpinner(), "spPeakAttack", 554, 410, 80, 22);
            this.spPeakRelease = Place(new TeltaNexSpinner(), "spPeakRelease", 554, 436, 80, 22);
            this.lblRMSPower = Place(new TeltaNexLabel(), "lblRMSPower", 650, 356, 141, 24);
            this.btnRMSEnable = Place(new TeltaNexOnOffButton(), "btnRMSEnable", 650, 384, 80, 22);
            this.spPowerThreshold = Place(new TeltaNexSpinner(), "spPowerThreshold", 734, 384, 80, 22);
            this.spPowerAttack = Place(new TeltaNexSpinner(), "spPowerAttack", 734, 410, 80, 22);
            this.spPowerRelease = Place(new TeltaNexSpinner(), "spPowerRelease", 734, 436, 80, 22);
            this.spNominalImpedance = Place(new TeltaNexSpinner(), "spNominalImpedance", 734, 462, 80, 22);
            this.lblBandPassGain = Place(new TeltaNexLabel(), "lblBandPassGain", 830, 356, 100, 24);
            this.slOutput = Place(new TeltaNexSliderV(), "slOutput", 850, 384, 40, 120);
            this.btnOutputMute = Place(new TeltaNexOnOffButton(), "btnOutputMute", 830, 508, 80, 22);
            this.btnPolarity = Place(new TeltaNexOnOffButton(), "btnPolarity", 830, 534, 80, 22);
            this.btnRestoreDefault.Click += new System.EventHandler(this.btnRestoreDefault_Click);
            this.btnCompositeView.Click += new System.EventHandler(this.btnCompositeView_Click);
            this.ClientSize = new Size(940, 564);
            this.Controls.Add(this.pnlBackground);
            this.Name = "PIPMasterSpkrProcForm";
            this.Text = "Speaker Processing";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
