/*
 * Provides the speaker-processing setup window for one channel of a two-channel device node. The
 * window has an EQ graph with eight filters per channel plus bandpass, delay, limiter, output
 * gain, mute and polarity controls. The constructor sets up the graph and binds each control to a
 * pair of state-variable IDs, one per channel. It then links the controls to the node's first
 * virtual device. The zero-based channel in fChannel selects entries from the per-channel SVID
 * arrays. HandleSVChanged is attached to five consecutive IDs in every filter and bandpass block
 * of both channels, and the teardown removes that same set. The static Q/bandwidth event is
 * subscribed in the constructor and removed in OnClosed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using CyriTix;
using CrownDRADETIACommon;
using Utilities;
using QBandwidthConversion = EQGraphControl.QBandwidthConversion;

namespace BriteRa
{
    internal sealed partial class PIPSpkrSetupForm : CrownDRADETIACommon.CrownControlForm
    {
        #region Fields (132)

        #region Filter Controls (5)

        private IContainer components;
        private Button btnCompositeView;
        private Button btnRestoreDefault;
        private Button btnAllFiltersDefault;
        private TeltaNexPanel pnlBackground;
        private TeltaNexPanel pnlLimiters;
        private TeltaNexLabel lblFilterEQ;
        private TeltaNexPanel pnlDelay;
        private TeltaNexPanel pnlBandpass;
        private TeltaNexSpinner spPeakRelease;
        private TeltaNexSpinner spPeakAttack;
        private TeltaNexSpinner spPeakThreshold;
        private TeltaNexSpinner spPowerThreshold;
        private TeltaNexSpinner spPowerAttack;
        private TeltaNexSpinner spPowerRelease;
        private TeltaNexPanel pnlBPGain;
        private TeltaNexSliderV slOutput;
        private TeltaNexSpinner spNominalImpedance;
        private TeltaNexSpinner spBandpassFreqLP;
        private TeltaNexSpinner spBandpassFreqHP;
        private TeltaNexSpinner spDelayMtrs;
        private TeltaNexSpinner spDelayFt;
        private TeltaNexSpinner spDelayMs;
        private TeltaNexSpinner spOutput;
        private System.Windows.Forms.Timer SACTimer;
        private TeltaNexLabel lblUserLabel;
        private TeltaNexPanel pnlHPcontrols;
        private TeltaNexPanel pnlLPcontrols;
        private TeltaNexGradMeter gmGainReduction;
        private TeltaNexComboBox cbBandpassHP;
        private TeltaNexComboBox cbBandpassLP;
        /// <summary>
        /// Filter graph that most methods here drive. The constructor configures it and attaches
        /// events only when it is non-null.
        /// </summary>
        private TeltaNexEQGraph teltaNexFiltersGraph;
        private TeltaNexSelectorPanel SelectorPanel1;
        private TeltaNexOnOffButton btnLPEnable;
        private TeltaNexOnOffButton btnHPEnable;
        private TeltaNexOnOffButton btnPolarity;
        private TeltaNexOnOffButton btnDelayBypass;
        private TeltaNexOnOffButton btnOutputMute;
        private TeltaNexOnOffButton btnRMSEnable;
        private TeltaNexOnOffButton btnPeakEnable;
        private TeltaNexLabel lblSeconds;
        private TeltaNexLabel lblFeet;
        private TeltaNexLabel lblMeters;
        private TeltaNexLabel lblSelect;
        private TeltaNexLabel lblEQFilter;
        private TeltaNexLabel lblUserLabelLCD;
        private TeltaNexLabel lblFilterEQLCD;
        private TeltaNexLabel lblFreq_1;
        private TeltaNexLabel lblHpType;
        private TeltaNexLabel lblLpType;
        private TeltaNexLabel lblFreq_2;
        private TeltaNexLabel lbldB;
        private TeltaNexLabel lblGR;
        private TeltaNexLabel lblReleaseTime_1;
        private TeltaNexLabel lblAttackTime_2;
        private TeltaNexLabel lblAttackTime_1;
        private TeltaNexLabel lblThreshold_2;
        private TeltaNexLabel lblThreshold_1;
        private TeltaNexLabel lblRated;
        private TeltaNexLabel lblReleaseTime_2;
        private TeltaNexLabel lblPeakVoltage;
        private TeltaNexLabel lblBandPass;
        private TeltaNexLabel lblOutputDelay;
        private TeltaNexLabel lblRMSPower;
        private TeltaNexLabel lblBandPassGain;
        private TeltaNexSelectorButton teltaNexSelectorButton17;
        private TeltaNexSelectorButton teltaNexSelectorButton18;
        private TeltaNexSelectorButton teltaNexSelectorButton19;
        private TeltaNexSelectorButton teltaNexSelectorButton20;
        private TeltaNexSelectorButton teltaNexSelectorButton21;
        private TeltaNexSelectorButton teltaNexSelectorButton22;
        private TeltaNexSelectorButton teltaNexSelectorButton23;
        private TeltaNexSelectorButton teltaNexSelectorButton24;
        private TeltaNexSelectorPanel ChannelSelector;
        private TeltaNexSelectorButton btnCHSelector1;
        private TeltaNexSelectorButton btnCHSelector2;
        private TeltaNexWidgetPanel WidgetPanel;
        private TeltaNexLabel lblFilterType;
        private TeltaNexLabel lblFrequency;
        private TeltaNexOnOffButton btnFilterEnable;
        private TeltaNexLabel lblGain;
        private TeltaNexComboBox cbFilterType;
        private TeltaNexSpinner spFilterQSlope;
        private TeltaNexSpinner spFilterGain;
        private TeltaNexSpinner spFilterFreq;
        private TeltaNexLabel lblQSlope;
        private TeltaNexTickMarker tmHPTrim;
        private TeltaNexTickMarker tmGain;

        #endregion Filter Controls

        /// <summary>
        /// First virtual device of the node. It is passed to the bandpass graph setup and to
        /// LinkControls, so it must be assigned before InitSVIDs runs.
        /// </summary>
        private TELTANEX.VALRIBEX.Storage.Object obj;
        /// <summary>
        /// Channel count handed to the graph setup. The per-channel SVID arrays below have exactly
        /// this many entries.
        /// </summary>
        private const byte NumChan = 2;
        private Image bmpUserLabelLCD;
        private Image bmpFilterEQLCD;
        private Image bmpBandPass;
        private Image bmpOutputDelay;
        private Image bmpPeakVoltage;
        private Image bmpRMSPower;
        private Image bmpBandPassGain;
        private bool formClosing;
        /// <summary>
        /// Base SVID of the first EQ filter, indexed by zero-based channel. Filter k sits at base +
        /// 10 * k. For example, channel 2 filter 3 is 5480 + 30 = 5510, one of the blocks
        /// subscribed in InitializeChangeHandlers.
        /// </summary>
        private ushort[] StartSVIDs = new ushort[] { 5200, 5480 };
        /// <summary>
        /// High-pass block base per channel. The enable button binds here, the frequency at +1 and
        /// the type combo at +4.
        /// </summary>
        private ushort[] HPSVIDs = new ushort[] { 5160, 5440 };
        /// <summary>
        /// Low-pass block base per channel, with the same +1 and +4 layout as the high-pass block.
        /// </summary>
        private ushort[] LPSVIDs = new ushort[] { 5180, 5460 };
        /// <summary>
        /// Output gain SVIDs per channel. These are the same IDs that slOutput and spOutput bind to
        /// in InitSVIDs.
        /// </summary>
        private ushort[] GainSVIDs = new ushort[] { 2166, 3166 };
        /// <summary>
        /// Constant copies of the array values above. Channel 2's filter and bandpass IDs are 280
        /// above channel 1's (5480 - 5200 = 280).
        /// </summary>
        private const ushort Ch1StartSVID = 5200, Ch2StartSVID = 5480;
        private const ushort Ch1HPSVID = 5160, Ch2HPSVID = 5440;
        private const ushort Ch1LPSVID = 5180, Ch2LPSVID = 5460;
        private const ushort Ch1GainSVID = 2166, Ch2GainSVID = 3166;
        /// <summary>
        /// Zero-based channel, set from the constructor's one-based argument. Calls that take a
        /// channel get fChannel + 1.
        /// </summary>
        private int fChannel;
        private int fFilterNumber;
        /// <summary>
        /// Cleared while btnAllFiltersDefault_Click resets all eight filters and set back to true
        /// once the reset and reselection are done.
        /// </summary>
        private bool fAllowSVUpdates = true;
        // preset

        private int arrayPreset;


        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Order matters here. InitializeComponent must create the controls first, and obj and
        /// fChannel must be set before InitSVIDs indexes the arrays and binds controls.
        /// </summary>
        public PIPSpkrSetupForm(TELTANEX.VALRIBEX.Storage.Node node, int channel)
            : base(node)
        {
            InitializeComponent();
            obj = node.VirtualDevices[0];
            lblTitle.Text = "Speaker Processing";
            this.Text += " Speaker Processing";
            // A channel argument of 1 gives fChannel 0, and 2 gives 1. Any other value indexes
            // past the two-entry arrays.
            fChannel = channel - 1;
            StoreCH1Labels();

            // The node is cast with 'as'. If it is not a CrownNode the result is null and the call
            // throws.
            helpContents = ((node as CrownNode).GetHelpFileName(27));

            // Filter Graph
            if (teltaNexFiltersGraph != null)
            {
                // Graph and both selector panels get their defaults before the bandpass/filter
                // layout is built on top of them.
                InitializeGraphDefaults(teltaNexFiltersGraph);
                InitializeSelectorDefaults(SelectorPanel1);
                InitializeSelectorDefaults(ChannelSelector);
                BraveRiaGraphs.SetupTeltaNexFilterGraph(teltaNexFiltersGraph, NumChan, 8, 1);
                teltaNexFiltersGraph.Location = new Point(9, 28);
                teltaNexFiltersGraph.Size = new Size(932, 216);
                // The selection handler is removed in OnClosed. That removal works with a new
                // delegate instance because delegate equality compares target and method.
                teltaNexFiltersGraph.OnSelectionChanged += new TeltaNexEQGraph.SelectionChangedEventHandler(teltaNexFiltersGraph_OnSelectionChanged);
                // need to add event for conversion
                QBandwidthConversion.QBandwidthCovertEvent += ConvertingQBandwidth;
            }
            // Binding runs before LinkControls so the controls already carry their SVIDs when they
            // are linked to obj.
            InitSVIDs();
            SetupLabels();
            LinkControls(obj, lm);
            InitConvertToCustom();
            SetVisible();
            // Applies the current Q/bandwidth mode immediately, so the Q spinner increment is
            // right before any conversion event fires.
            ConvertingQBandwidth(null);
        }

        /// <summary>
        /// Resizes the form for the screen DPI. At any DPI other than 96 the graph moves down 8
        /// pixels and becomes 937x211 instead of the 932x216 set in the constructor. Delays are set
        /// up after the base load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            FormSizeForDPI.SetFormSize(this, this.pnlBackground, false);
            if (CreateGraphics().DpiX != 96)
            {
                teltaNexFiltersGraph.Top += 8;
                teltaNexFiltersGraph.Size = new Size(937, 211);

            }
            base.OnLoad(e);

            SetupDelays();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Detaches the graph handler and the static conversion event. The static event would
            // otherwise keep a reference to this closed form and keep calling into it.
            teltaNexFiltersGraph.OnSelectionChanged -= new TeltaNexEQGraph.SelectionChangedEventHandler(teltaNexFiltersGraph_OnSelectionChanged);
            // need to unregister event
            QBandwidthConversion.QBandwidthCovertEvent -= ConvertingQBandwidth;
            base.OnClosed(e);
        }
        #endregion Constructors
        #region Methods (18)
        // Private Methods (13) 
       

        private void InitConvertToCustom()
        {
            // These three controls use the custom-label conversion action.
            this.ChannelSelector.ConvertToCustomAction = ControlConvertCustom.CustomLabels;
            this.lblFilterEQ.ConvertToCustomAction = ControlConvertCustom.CustomLabels;
            this.lblFilterEQLCD.ConvertToCustomAction = ControlConvertCustom.CustomLabels;
        }
       
        /// <summary>
        /// The first two ChannelSelector children are wired to the channel-select handler only when
        /// they are TeltaNexSelectorButtons. This code assumes at least two children exist; with fewer,
        /// Controls[1] throws.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            if (ChannelSelector.Controls[0] is TeltaNexSelectorButton)
            {
                ChannelSelector.Controls[0].MouseClick += new System.Windows.Forms.MouseEventHandler(   this.btnCHSelector_MouseClick);
            }
            if (ChannelSelector.Controls[1] is TeltaNexSelectorButton)
            {
                ChannelSelector.Controls[1].MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnCHSelector_MouseClick);
            }
            // Rebuilds the graph-to-panel associations once the form is visible. InitSVIDs also
            // calls this during construction.
            SetGraphPanelAssociations();
            base.OnShown(e); 
        }
        /// <summary>
        /// Ignores its sender and reads the static ConvertQtoBandwidth flag instead. This is why
        /// the constructor can call it with null.
        /// </summary>
        private void ConvertingQBandwidth(object sender)
        {

            if (QBandwidthConversion.ConvertQtoBandwidth)
            {
                // switch to coarse increment
                this.spFilterQSlope.Increment = 0.1;
            }
            else
            {
                // switch to fine increment
                this.spFilterQSlope.Increment = 0.001;
            }

        }

        /// <summary>
        /// Visibility changes only for ITech nodes. Other nodes keep the designer's visibility.
        /// With speaker tuning protection on, the three filter reset/composite buttons are hidden.
        /// </summary>
        private void SetVisible()
        {
            if (node  is ITech)
            {
                // The 'as' cast yields null, and this line throws, if an ITech node is not a
                // CrownBaseNode.
                if((node as CrownBaseNode).SpeakerTuningProtectionEnabled)
                {
                    btnRestoreDefault.Visible = false;
                    btnAllFiltersDefault.Visible = false;
                    btnCompositeView.Visible = false;
                }
                else
                {
                    btnRestoreDefault.Visible = true;
                    btnAllFiltersDefault.Visible = true;
                    btnCompositeView.Visible = true;
                }
            }
        }

        private void InitSVIDs()
        {
            // Sets up graph indices 0 and 1 with the filter, HP, LP and gain SVIDs of array
            // entries 0 and 1. Both calls pass the current fChannel.
            BraveRiaGraphs.InitFiltersGraph_Bandpass(teltaNexFiltersGraph, obj, 0, (byte)fChannel, StartSVIDs[0], HPSVIDs[0], LPSVIDs[0], GainSVIDs[0]);
            BraveRiaGraphs.InitFiltersGraph_Bandpass(teltaNexFiltersGraph, obj, 1, (byte)fChannel, StartSVIDs[1], HPSVIDs[1], LPSVIDs[1], GainSVIDs[1]);

            SetGraphPanelAssociations();
            // Selects the default filter using the one-based channel.
            BraveRiaGraphs.SelectDefaultFilter(teltaNexFiltersGraph, fChannel + 1);
            // Each InitializeControl call gets the one-based channel and two SVIDs. Here those are
            // 200/201, while most later pairs differ by 1000 (e.g. 2080/3080).
            InitializeControl(lblUserLabel, true, (fChannel + 1), 200, 201);

            //Output EQ Delay
            InitializeControl(this.spDelayMs, true, fChannel + 1, 2080, 3080);
            // All three delay spinners bind to the same state variable, so they show one stored
            // delay value.
            InitializeControl(this.spDelayFt, true, fChannel + 1, 2080, 3080);
            InitializeControl(this.spDelayMtrs, true, fChannel + 1, 2080, 3080);

            //Limiter
            InitializeControl(this.gmGainReduction, true, fChannel + 1, 2150, 3150);
            // Slider and spinner share the output gain SVIDs, so moving either one updates the
            // same value.
            InitializeControl(this.slOutput, true, fChannel + 1, 2166, 3166);
            InitializeControl(this.spOutput, true, fChannel + 1, 2166, 3166);

            //Polarity and Mute
            InitializeControl(this.btnOutputMute, true, fChannel + 1, 2161, 3161);
            InitializeControl(this.btnPolarity, true, fChannel + 1, 2162, 3162);

            //Peak Voltage
            InitializeControl(this.btnPeakEnable, true, fChannel + 1, 2130, 3130);
            InitializeControl(this.spPeakThreshold, true, fChannel + 1, 2131, 3131);
            InitializeControl(this.spPeakAttack, true, fChannel + 1, 2132, 3132);
            InitializeControl(this.spPeakRelease, true, fChannel + 1, 2133, 3133);

            //Delay Bypass
            InitializeControl(this.btnDelayBypass, true, fChannel + 1, 2082, 3082);

            //Rms Power
            InitializeControl(this.btnRMSEnable, true, fChannel + 1, 2140, 3140);
            InitializeControl(this.spPowerThreshold, true, fChannel + 1, 2141, 3141);
            InitializeControl(this.spPowerAttack, true, fChannel + 1, 2142, 3142);
            InitializeControl(this.spPowerRelease, true, fChannel + 1, 2143, 3143);
            InitializeControl(this.spNominalImpedance, true, fChannel + 1, 2181, 3181);

            //Bandpass
            InitializeControl(this.btnHPEnable, true, fChannel + 1, 5160, 5440);
            InitializeControl(this.btnLPEnable, true, fChannel + 1, 5180, 5460);

            InitializeControl(this.spBandpassFreqHP, true, fChannel + 1, 5161, 5441);
            InitializeControl(this.spBandpassFreqLP, true, fChannel + 1, 5181, 5461);
            InitializeControl(this.cbBandpassHP, true, fChannel + 1, 5164, 5444);
            InitializeControl(this.cbBandpassLP, true, fChannel + 1, 5184, 5464);

            // Back image and labels are applied after binding. SetupLabels runs again in the
            // constructor after this method returns.
            SetBackImage();
            SetupLabels();
        }

        private void btnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Only curves 0 through 7 are EQ filters that can be reset. A negative or higher index
            // does nothing.
            if (teltaNexFiltersGraph.SelectedCurveIndex >= 0 && teltaNexFiltersGraph.SelectedCurveIndex <= 7)
            {
                if (MessageBox.Show("Are you sure you want to delete Filter " +
                            (teltaNexFiltersGraph.SelectedCurveIndex + 1) + " from Channel " + (fChannel + 1) +
                            "?\n(Deleting a filter sets it's parameters to default values.)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (teltaNexFiltersGraph.SelectedCurveIndex < 8)
                    {
                        // The filter's first SVID is the channel base plus ten per filter. For
                        // example, selected curve 3 gives base + 30.
                        ushort sVID = (ushort)(GetStartSVID(fChannel + 1) + (teltaNexFiltersGraph.SelectedCurveIndex * 10));
                        (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault(sVID);
                        // Re-runs the bandpass graph setup for the current channel so the graph
                        // reflects the defaulted filter.
                        BraveRiaGraphs.InitFiltersGraph_Bandpass(teltaNexFiltersGraph, obj,  (byte)  fChannel, (byte)fChannel, StartSVIDs[fChannel], HPSVIDs[fChannel], LPSVIDs[fChannel], GainSVIDs[fChannel]);
                    }
                }
            }
        }

        private void btnAllFiltersDefault_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete all Output EQ Filters from Channel " + (fChannel + 1) +
                                "?\n(Deleting a filter sets it's parameters to default values.)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ushort sVID;
                
                // Resets the eight filter blocks at base, base+10, up to base+70 for the current
                // channel only.
                sVID = GetStartSVID(fChannel + 1);
                // Updates stay off across the eight resets and the reselection below.
                fAllowSVUpdates = false;
                arrayPreset = Convert.ToInt16(node.NodeManager.StateVariables[16306].UnitValue);
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault(sVID);
 
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault((ushort)(sVID + 10));
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault((ushort)(sVID + 20));
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault((ushort)(sVID + 30));
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault((ushort)(sVID + 40));
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault((ushort)(sVID + 50));
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault((ushort)(sVID + 60));
                (node as CrownDRADETIACommon.CrownNode).SetOneFilterToDefault((ushort)(sVID + 70));
                // After the reset, the graph is pointed at the current channel and its first curve
                // before updates are re-enabled.
                teltaNexFiltersGraph.SetSelectedChannel( fChannel,null);
                teltaNexFiltersGraph.SetSelectedCurve(0,fChannel,  null);
                fAllowSVUpdates = true;
            }
        }

        /// <summary>
        /// Only a Button sender triggers the composite view. The button, graph and timer fields are
        /// passed by reference.
        /// </summary>
        private void btnCompositeView_Click(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                BraveRia.ShowAllChannelsClick(ref btnCompositeView, ref teltaNexFiltersGraph, ref SACTimer);
            }
        }

        /// <summary>
        /// Attaches HandleSVChanged to state variable 16306 and to five consecutive IDs in each
        /// block: eight filter blocks per channel plus the HP and LP blocks of both channels. That
        /// is 1 + 80 + 20 = 101 subscriptions, made for both channels whatever fChannel is.
        /// </summary>
        public override void InitializeChangeHandlers()
        {
            base.InitializeChangeHandlers();
            node.NodeManager.StateVariables[16306].SvChanged += HandleSVChanged;
            // The inclusive bound covers five IDs, 5200 through 5204. Each following loop starts
            // 10 higher, one per filter.
            for (ushort svid = 5200; svid <= 5204; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5210; svid <= 5214; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5220; svid <= 5224; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5230; svid <= 5234; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5240; svid <= 5244; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5250; svid <= 5254; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5260; svid <= 5264; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5270; svid <= 5274; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            //// ch2
            for (ushort svid = 5480; svid <= 5484; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5490; svid <= 5494; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5500; svid <= 5504; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5510; svid <= 5514; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5520; svid <= 5524; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5530; svid <= 5534; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5540; svid <= 5544; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            for (ushort svid = 5550; svid <= 5554; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }
            // HP and LP blocks of channel 1 (5160, 5180) and channel 2 (5440, 5460), five IDs
            // each.
            for (ushort svid = 5160; svid <= 5164; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }

            for (ushort svid = 5180; svid <= 5184; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }

            for (ushort svid = 5440; svid <= 5444; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }

            for (ushort svid = 5460; svid <= 5464; svid++)
            {
                node.NodeManager.StateVariables[svid].SvChanged += HandleSVChanged;
            }


        }
        /// <summary>
        /// Removes the same 101 subscriptions that InitializeChangeHandlers adds. An exception
        /// partway through stops the remaining removals and is discarded by the empty catch.
        /// </summary>
        public override void UnInitializeChangeHandlers()
        {
            base.UnInitializeChangeHandlers();
            // The base teardown runs first, outside the try, so its exceptions are not swallowed.
            try
            {
                //Ch1
                for (ushort svid = 5200; svid <= 5204; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5210; svid <= 5214; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5220; svid <= 5224; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5230; svid <= 5234; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5240; svid <= 5244; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5250; svid <= 5254; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5260; svid <= 5264; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5270; svid <= 5274; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                //// ch2
                for (ushort svid = 5480; svid <= 5484; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5490; svid <= 5494; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5500; svid <= 5504; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5510; svid <= 5514; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5520; svid <= 5524; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5530; svid <= 5534; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5540; svid <= 5544; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5550; svid <= 5554; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                for (ushort svid = 5160; svid <= 5164; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }

                for (ushort svid = 5180; svid <= 5184; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }

                for (ushort svid = 5440; svid <= 5444; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }

                for (ushort svid = 5460; svid <= 5464; svid++)
                {
                    node.NodeManager.StateVariables[svid].SvChanged -= HandleSVChanged;
                }
                // 16306 is detached last here, though it is attached first. Removal order does not
                // affect the result.
                node.NodeManager.StateVariables[16306].SvChanged -= HandleSVChanged;
                #endregion Methods
            }
            catch { }
        }
    }
}
