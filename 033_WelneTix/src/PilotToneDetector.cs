/*
 * A two-channel settings panel for a device node. InitializeComponent builds and places every
 * control. The node-taking constructor then binds each control to an entry of per-channel objects
 * on the node through InitSVIDs. Channel 1 binds to element [0] of each object array and channel 2
 * to element [1]. The order is required: controls must exist before they are bound, and meter
 * ranges are set only after binding. The parameterless constructor lays out the controls but binds
 * nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using WelneTix;
using CrownBenelux;
using TELTANEX.VALRIBEX;

namespace WelneTix
{
    /// <summary>
    /// node, titleText, lblTitle and InitializeControl are not declared here, so they come from the
    /// base form, which also holds the node the bindings read.
    /// </summary>
    public class PilotToneDetector : CrownBLXControlForm
    {
        /// <summary>
        /// Container whose components are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblEnable;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnEnableCH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnEnableCH2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblCH2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblCH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportErrorsViaNetwork;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnReportViaNetworkCH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnReportViaNetworkCH2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReportErrorsViaAux;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnReportViaAuxCH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnReportViaAuxCH2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLowerThresholdCH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLowerThreshold;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spUpperThresholdCH2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spUpperThresholdCH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spLowerThresholdCH2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblUpperThreshold;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblCurrentCH1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblCurrentCH2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmOutputPeak2;
        /// <summary>
        /// The MinMaxArray entries map the value "0" to the off LED image and "1" to the on LED
        /// image; ilOutputClip1 is set up the same way.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilOutputClip2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmOutputRMS2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmOutputPeak1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilOutputClip1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmOutputRMS1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker teltaNexTickMarker1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblClipTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lbl2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lbl1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel7;
        /// <summary>
        /// The fader spans SVMin -24 to SVMax 24 in 0.5 steps, which gives 97 positions.
        /// tmInputLevel's five major ticks label that span at 12-unit spacing: 24, 12, 0, 12, 24.
        /// </summary>
        protected TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader1;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputLevel;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblFaderGroove2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel9;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnCrossoverBypass1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnCrossoverBypass2;

        public PilotToneDetector( Node node )
            : base( node )
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // titleText is set after InitializeComponent so that the designer layout does not
            // overwrite it.
            this.titleText = "Pilot Tone Detector";
            

            // The "0" format shows the current readouts with no decimals, unlike the faders'
            // "0.0".
            this.lblCurrentCH1.Format = "0";
            this.lblCurrentCH2.Format = "0";

            // Must follow InitializeComponent, because every binding dereferences control fields
            // that are still null before it runs.
            this.InitSVIDs();
            // -80..0 matches the meters' designer MinValue and MaxValue. teltaNexTickMarker1's
            // nine labels split those 80 units into steps of 10.
            BraveRia.SetMeterSubRange(this.gmOutputRMS1, -80, 0);
            BraveRia.SetMeterSubRange(this.gmOutputRMS2, -80, 0);
            BraveRia.SetMeterSubRange(this.gmOutputPeak1, -80, 0);
            BraveRia.SetMeterSubRange(this.gmOutputPeak2, -80, 0);
        }

        private void InitSVIDs()
        {
            #region AMP OUTPUT INIT

            // Every binding casts node to WelneTixBase; a node of any other type makes the cast
            // null and the first member access throws, so only the node-taking constructor is
            // usable at run time.
            this.InitializeControl(this.gmOutputRMS1, ((this.node as WelneTixBase).ObjAmpOutput[0]), 3);
            // On the same output object, index 3 feeds the RMS meter and index 2 feeds the peak
            // meter; channel 2 repeats this on element [1].
            this.InitializeControl(this.gmOutputPeak1, ((this.node as WelneTixBase).ObjAmpOutput[0]), 2);
            this.InitializeControl(this.gmOutputRMS2, ((this.node as WelneTixBase).ObjAmpOutput[1]), 3);
            this.InitializeControl(this.gmOutputPeak2, ((this.node as WelneTixBase).ObjAmpOutput[1]), 2);
            #endregion

            #region AMP OUTPUT IOC
            
            // The clip LEDs take index 5 of the limiter objects rather than the output objects the
            // meters use.
            this.InitializeControl(this.ilOutputClip1, ((this.node as WelneTixBase).ObjIocLimiter[0]), 5);
            this.InitializeControl(this.ilOutputClip2, ((this.node as WelneTixBase).ObjIocLimiter[1]), 5);
            #endregion

            // Indices 0–7 of each detector object map one-to-one onto the channel's controls. The
            // channel 2 block uses the same indices on element [1], so a new detector setting
            // needs a matching call in both blocks.
            this.InitializeControl(this.slFader1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 7);
            this.InitializeControl(this.btnEnableCH1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 0);
            this.InitializeControl(this.lblCurrentCH1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 1);
            this.InitializeControl(this.spLowerThresholdCH1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 2);
            this.InitializeControl(this.spUpperThresholdCH1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 3);
            this.InitializeControl(this.btnReportViaNetworkCH1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 4);
            this.InitializeControl(this.btnReportViaAuxCH1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 5);
            this.InitializeControl(this.btnCrossoverBypass1, (this.node as WelneTixBase).ObjPilotToneDetector[0], 6);

            // Same index layout as channel 1; keeping the two blocks in step keeps the two columns
            // showing matching settings.
            this.InitializeControl(this.slFader2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 7);
            this.InitializeControl(this.btnEnableCH2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 0);
            this.InitializeControl(this.lblCurrentCH2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 1);
            this.InitializeControl(this.spLowerThresholdCH2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 2);
            this.InitializeControl(this.spUpperThresholdCH2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 3);
            this.InitializeControl(this.btnReportViaNetworkCH2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 4);
            this.InitializeControl(this.btnReportViaAuxCH2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 5);
            this.InitializeControl(this.btnCrossoverBypass2, (this.node as WelneTixBase).ObjPilotToneDetector[1], 6);
            
        }

        /// <summary>
        /// Builds the layout only. No node is set, no bindings or meter ranges are applied, and the
        /// title and readout formats keep their designer values.
        /// </summary>
        public PilotToneDetector()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check lets Dispose run when no component container was ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, including disposing == false, so the base form always releases
            // its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PilotToneDetector));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem67 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem68 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem71 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem72 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem75 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem76 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem79 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem80 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem83 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem84 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem87 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem88 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem91 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem92 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem95 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem96 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg1 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg2 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg3 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg4 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem99 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem100 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem103 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem104 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem107 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem108 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem111 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem112 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem115 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem116 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem119 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem120 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem123 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem124 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem127 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem128 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.slFader1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.slFader2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.teltaNexLabel9 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnCrossoverBypass1 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnCrossoverBypass2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel8 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel7 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.tmInputLevel = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.teltaNexLabel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lbl2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lbl1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblClipTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmOutputPeak2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.ilOutputClip2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.gmOutputRMS2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.gmOutputPeak1 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.ilOutputClip1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.gmOutputRMS1 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.teltaNexTickMarker1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.teltaNexLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblCurrentCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblCurrentCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblUpperThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblLowerThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spUpperThresholdCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.spUpperThresholdCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.spLowerThresholdCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.spLowerThresholdCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblReportErrorsViaAux = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnReportViaAuxCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnReportViaAuxCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblReportErrorsViaNetwork = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnReportViaNetworkCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnReportViaNetworkCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnEnableCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnEnableCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblFaderGroove2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slFader1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slFader2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCrossoverBypass1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCrossoverBypass2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmInputLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputPeak2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputClip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputRMS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputPeak1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputClip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputRMS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpperThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLowerThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spUpperThresholdCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spUpperThresholdCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLowerThresholdCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLowerThresholdCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportErrorsViaAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaAuxCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaAuxCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportErrorsViaNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaNetworkCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaNetworkCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnableCH1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnableCH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFaderGroove2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(452, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = true;
            this.pnlBackground.Controls.Add(this.slFader1);
            this.pnlBackground.Controls.Add(this.slFader2);
            this.pnlBackground.Controls.Add(this.teltaNexLabel9);
            this.pnlBackground.Controls.Add(this.btnCrossoverBypass1);
            this.pnlBackground.Controls.Add(this.btnCrossoverBypass2);
            this.pnlBackground.Controls.Add(this.teltaNexLabel8);
            this.pnlBackground.Controls.Add(this.teltaNexLabel6);
            this.pnlBackground.Controls.Add(this.teltaNexLabel7);
            this.pnlBackground.Controls.Add(this.tmInputLevel);
            this.pnlBackground.Controls.Add(this.teltaNexLabel3);
            this.pnlBackground.Controls.Add(this.teltaNexLabel2);
            this.pnlBackground.Controls.Add(this.lbl2);
            this.pnlBackground.Controls.Add(this.lbl1);
            this.pnlBackground.Controls.Add(this.lblClipTEXT);
            this.pnlBackground.Controls.Add(this.gmOutputPeak2);
            this.pnlBackground.Controls.Add(this.ilOutputClip2);
            this.pnlBackground.Controls.Add(this.gmOutputRMS2);
            this.pnlBackground.Controls.Add(this.gmOutputPeak1);
            this.pnlBackground.Controls.Add(this.ilOutputClip1);
            this.pnlBackground.Controls.Add(this.gmOutputRMS1);
            this.pnlBackground.Controls.Add(this.teltaNexTickMarker1);
            this.pnlBackground.Controls.Add(this.teltaNexLabel1);
            this.pnlBackground.Controls.Add(this.lblCurrentCH2);
            this.pnlBackground.Controls.Add(this.lblCurrentCH1);
            this.pnlBackground.Controls.Add(this.teltaNexLabel5);
            this.pnlBackground.Controls.Add(this.lblUpperThreshold);
            this.pnlBackground.Controls.Add(this.lblLowerThreshold);
            this.pnlBackground.Controls.Add(this.spUpperThresholdCH2);
            this.pnlBackground.Controls.Add(this.spUpperThresholdCH1);
            this.pnlBackground.Controls.Add(this.spLowerThresholdCH2);
            this.pnlBackground.Controls.Add(this.spLowerThresholdCH1);
            this.pnlBackground.Controls.Add(this.lblReportErrorsViaAux);
            this.pnlBackground.Controls.Add(this.btnReportViaAuxCH1);
            this.pnlBackground.Controls.Add(this.btnReportViaAuxCH2);
            this.pnlBackground.Controls.Add(this.lblReportErrorsViaNetwork);
            this.pnlBackground.Controls.Add(this.btnReportViaNetworkCH1);
            this.pnlBackground.Controls.Add(this.btnReportViaNetworkCH2);
            this.pnlBackground.Controls.Add(this.lblCH2);
            this.pnlBackground.Controls.Add(this.lblCH1);
            this.pnlBackground.Controls.Add(this.lblEnable);
            this.pnlBackground.Controls.Add(this.btnEnableCH1);
            this.pnlBackground.Controls.Add(this.btnEnableCH2);
            this.pnlBackground.Controls.Add(this.teltaNexLabel4);
            this.pnlBackground.Controls.Add(this.lblFaderGroove2);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NoConvertCustom;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlBackground.Location = new System.Drawing.Point(0, 23);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(452, 195);
            this.pnlBackground.TabIndex = 3;
            // 
            // slFader1
            // 
            this.slFader1.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader1.AutoValueLocation")));
            this.slFader1.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpDnImage")));
            this.slFader1.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpDnPImage")));
            this.slFader1.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpUpImage")));
            this.slFader1.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpUpPImage")));
            this.slFader1.ChannelColor = System.Drawing.Color.Transparent;
            this.slFader1.ChannelEnd = 0.91F;
            this.slFader1.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.shdwFull;
            this.slFader1.DisplayPopupValue = true;
            this.slFader1.DisplayTicks = false;
            this.slFader1.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slFader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slFader1.Format = "0.0";
            this.slFader1.Increment = 0.5D;
            this.slFader1.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.BumpEdited;
            this.slFader1.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader1.KnobImage")));
            this.slFader1.KnobSize = new System.Drawing.Size(14, 23);
            this.slFader1.Location = new System.Drawing.Point(14, 26);
            this.slFader1.Name = "slFader1";
            this.slFader1.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
            this.slFader1.OverrideAlert = true;
            this.slFader1.RelativePos = 0.5D;
            this.slFader1.Run = 190;
            this.slFader1.Size = new System.Drawing.Size(24, 154);
            this.slFader1.Span = 24;
            this.slFader1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slFader1.SVMax = "24";
            this.slFader1.SVMin = "-24";
            this.slFader1.TabIndex = 107;
            this.slFader1.TickLabels = false;
            this.slFader1.ToolTipText = null;
            // 
            // slFader2
            // 
            this.slFader2.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader2.AutoValueLocation")));
            this.slFader2.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpDnImage")));
            this.slFader2.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpDnPImage")));
            this.slFader2.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpUpImage")));
            this.slFader2.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpUpPImage")));
            this.slFader2.ChannelColor = System.Drawing.Color.Transparent;
            this.slFader2.ChannelEnd = 0.91F;
            this.slFader2.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.shdwFull;
            this.slFader2.DisplayPopupValue = true;
            this.slFader2.DisplayTicks = false;
            this.slFader2.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slFader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slFader2.Format = "0.0";
            this.slFader2.Increment = 0.5D;
            this.slFader2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.BumpEdited;
            this.slFader2.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader2.KnobImage")));
            this.slFader2.KnobSize = new System.Drawing.Size(14, 23);
            this.slFader2.Location = new System.Drawing.Point(54, 26);
            this.slFader2.Name = "slFader2";
            this.slFader2.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
            this.slFader2.OverrideAlert = true;
            this.slFader2.RelativePos = 0.5D;
            this.slFader2.Run = 190;
            this.slFader2.Size = new System.Drawing.Size(24, 154);
            this.slFader2.Span = 24;
            this.slFader2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slFader2.SVMax = "24";
            this.slFader2.SVMin = "-24";
            this.slFader2.TabIndex = 110;
            this.slFader2.TickLabels = false;
            this.slFader2.ToolTipText = null;
            // 
            // teltaNexLabel9
            // 
            this.teltaNexLabel9.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel9.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel9.Location = new System.Drawing.Point(217, 129);
            this.teltaNexLabel9.Name = "teltaNexLabel9";
            this.teltaNexLabel9.Size = new System.Drawing.Size(106, 7);
            this.teltaNexLabel9.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel9.TabIndex = 117;
            this.teltaNexLabel9.TabStop = false;
            this.teltaNexLabel9.Text = "CROSSOVER BYPASS";
            this.teltaNexLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel9.ToolTipText = null;
            // 
            // btnCrossoverBypass1
            // 
            this.btnCrossoverBypass1.BackColor = System.Drawing.Color.Transparent;
            this.btnCrossoverBypass1.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnCrossoverBypass1.EnableFlashing = false;
            this.btnCrossoverBypass1.FlashInPhase = true;
            stateIndicationItem67.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem67.BackingImage = null;
            stateIndicationItem67.LabelColor = System.Drawing.Color.White;
            stateIndicationItem67.LabelText = null;
            stateIndicationItem67.ObsoleteStateValue = "1";
            stateIndicationItem67.StateName = "Flash Off";
            this.btnCrossoverBypass1.FlashOffStateIndicationItem = stateIndicationItem67;
            stateIndicationItem68.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem68.BackingImage = null;
            stateIndicationItem68.LabelColor = System.Drawing.Color.White;
            stateIndicationItem68.LabelText = null;
            stateIndicationItem68.ObsoleteStateValue = "1";
            stateIndicationItem68.StateName = "Flash On";
            this.btnCrossoverBypass1.FlashOnStateIndicationItem = stateIndicationItem68;
            this.btnCrossoverBypass1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCrossoverBypass1.Location = new System.Drawing.Point(112, 122);
            this.btnCrossoverBypass1.Name = "btnCrossoverBypass1";
            stateIndicationItem71.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem71.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem67.BackingImage")));
            stateIndicationItem71.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem71.LabelText = "OFF";
            stateIndicationItem71.ObsoleteStateValue = "1";
            stateIndicationItem71.StateName = "Off";
            this.btnCrossoverBypass1.OffStateIndicationItem = stateIndicationItem71;
            stateIndicationItem72.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem72.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem68.BackingImage")));
            stateIndicationItem72.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem72.LabelText = "ON";
            stateIndicationItem72.ObsoleteStateValue = "1";
            stateIndicationItem72.StateName = "On";
            this.btnCrossoverBypass1.OnStateIndicationItem = stateIndicationItem72;
            this.btnCrossoverBypass1.Size = new System.Drawing.Size(26, 20);
            this.btnCrossoverBypass1.StateButtonIndicationItem = stateIndicationItem72;
            this.btnCrossoverBypass1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnCrossoverBypass1.TabIndex = 115;
            this.btnCrossoverBypass1.TextOffset = new System.Drawing.Point(4, 4);
            this.btnCrossoverBypass1.TimerInterval = 0;
            this.btnCrossoverBypass1.ToolTipText = null;
            // 
            // btnCrossoverBypass2
            // 
            this.btnCrossoverBypass2.BackColor = System.Drawing.Color.Transparent;
            this.btnCrossoverBypass2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnCrossoverBypass2.EnableFlashing = false;
            this.btnCrossoverBypass2.FlashInPhase = true;
            stateIndicationItem75.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem75.BackingImage = null;
            stateIndicationItem75.LabelColor = System.Drawing.Color.White;
            stateIndicationItem75.LabelText = null;
            stateIndicationItem75.ObsoleteStateValue = "1";
            stateIndicationItem75.StateName = "Flash Off";
            this.btnCrossoverBypass2.FlashOffStateIndicationItem = stateIndicationItem75;
            stateIndicationItem76.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem76.BackingImage = null;
            stateIndicationItem76.LabelColor = System.Drawing.Color.White;
            stateIndicationItem76.LabelText = null;
            stateIndicationItem76.ObsoleteStateValue = "1";
            stateIndicationItem76.StateName = "Flash On";
            this.btnCrossoverBypass2.FlashOnStateIndicationItem = stateIndicationItem76;
            this.btnCrossoverBypass2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCrossoverBypass2.Location = new System.Drawing.Point(172, 122);
            this.btnCrossoverBypass2.Name = "btnCrossoverBypass2";
            stateIndicationItem79.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem79.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem71.BackingImage")));
            stateIndicationItem79.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem79.LabelText = "OFF";
            stateIndicationItem79.ObsoleteStateValue = "1";
            stateIndicationItem79.StateName = "Off";
            this.btnCrossoverBypass2.OffStateIndicationItem = stateIndicationItem79;
            stateIndicationItem80.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem80.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem72.BackingImage")));
            stateIndicationItem80.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem80.LabelText = "ON";
            stateIndicationItem80.ObsoleteStateValue = "1";
            stateIndicationItem80.StateName = "On";
            this.btnCrossoverBypass2.OnStateIndicationItem = stateIndicationItem80;
            this.btnCrossoverBypass2.Size = new System.Drawing.Size(26, 20);
            this.btnCrossoverBypass2.StateButtonIndicationItem = stateIndicationItem80;
            this.btnCrossoverBypass2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnCrossoverBypass2.TabIndex = 116;
            this.btnCrossoverBypass2.TextOffset = new System.Drawing.Point(4, 4);
            this.btnCrossoverBypass2.TimerInterval = 0;
            this.btnCrossoverBypass2.ToolTipText = null;
            // 
            // teltaNexLabel8
            // 
            this.teltaNexLabel8.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel8.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel8.Location = new System.Drawing.Point(31, 180);
            this.teltaNexLabel8.Name = "teltaNexLabel8";
            this.teltaNexLabel8.Size = new System.Drawing.Size(28, 5);
            this.teltaNexLabel8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel8.TabIndex = 114;
            this.teltaNexLabel8.TabStop = false;
            this.teltaNexLabel8.Text = "GAIN";
            this.teltaNexLabel8.ToolTipText = null;
            // 
            // teltaNexLabel6
            // 
            this.teltaNexLabel6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel6.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel6.Location = new System.Drawing.Point(53, 12);
            this.teltaNexLabel6.Name = "teltaNexLabel6";
            this.teltaNexLabel6.Size = new System.Drawing.Size(33, 12);
            this.teltaNexLabel6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel6.TabIndex = 113;
            this.teltaNexLabel6.TabStop = false;
            this.teltaNexLabel6.Text = "CH2";
            this.teltaNexLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel6.ToolTipText = null;
            // 
            // teltaNexLabel7
            // 
            this.teltaNexLabel7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel7.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel7.Location = new System.Drawing.Point(13, 12);
            this.teltaNexLabel7.Name = "teltaNexLabel7";
            this.teltaNexLabel7.Size = new System.Drawing.Size(33, 12);
            this.teltaNexLabel7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel7.TabIndex = 112;
            this.teltaNexLabel7.TabStop = false;
            this.teltaNexLabel7.Text = "CH1";
            this.teltaNexLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel7.ToolTipText = null;
            // 
            // tmInputLevel
            // 
            this.tmInputLevel.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Outside;
            this.tmInputLevel.DisplayLabels = true;
            this.tmInputLevel.DisplayTicks = true;
            this.tmInputLevel.Font = new System.Drawing.Font("Arial Narrow", 6.75F);
            this.tmInputLevel.ForeColor = System.Drawing.Color.White;
            this.tmInputLevel.HighMargin = 0;
            this.tmInputLevel.LabelOffset = 1;
            this.tmInputLevel.LeftMargin = 0;
            this.tmInputLevel.Location = new System.Drawing.Point(29, 35);
            this.tmInputLevel.LowMargin = 0;
            this.tmInputLevel.MajorTickColor = System.Drawing.Color.White;
            this.tmInputLevel.MajorTickCount = 5;
            this.tmInputLevel.MajorTickLength = 5;
            this.tmInputLevel.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.tmInputLevel.MinorSplit = true;
            this.tmInputLevel.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmInputLevel.MinorTickCount = 3;
            this.tmInputLevel.MinorTickLength = 4;
            this.tmInputLevel.Name = "tmInputLevel";
            this.tmInputLevel.RightMargin = 0;
            this.tmInputLevel.Size = new System.Drawing.Size(34, 148);
            this.tmInputLevel.TabIndex = 109;
            this.tmInputLevel.TabStop = false;
            this.tmInputLevel.TickLabels = new string[] {
        "24",
        "12",
        "0",
        "12",
        "24"};
            this.tmInputLevel.TickThickness = 1;
            this.tmInputLevel.ToolTipText = null;
            // 
            // teltaNexLabel3
            // 
            this.teltaNexLabel3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel3.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel3.Location = new System.Drawing.Point(383, 184);
            this.teltaNexLabel3.Name = "teltaNexLabel3";
            this.teltaNexLabel3.Size = new System.Drawing.Size(48, 5);
            this.teltaNexLabel3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel3.TabIndex = 106;
            this.teltaNexLabel3.TabStop = false;
            this.teltaNexLabel3.Text = "LEVEL";
            this.teltaNexLabel3.ToolTipText = null;
            // 
            // teltaNexLabel2
            // 
            this.teltaNexLabel2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel2.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel2.Location = new System.Drawing.Point(386, 176);
            this.teltaNexLabel2.Name = "teltaNexLabel2";
            this.teltaNexLabel2.Size = new System.Drawing.Size(48, 5);
            this.teltaNexLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel2.TabIndex = 105;
            this.teltaNexLabel2.TabStop = false;
            this.teltaNexLabel2.Text = "OUTPUT";
            this.teltaNexLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel2.ToolTipText = null;
            // 
            // lbl2
            // 
            this.lbl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lbl2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lbl2.ForeColor = System.Drawing.Color.White;
            this.lbl2.Location = new System.Drawing.Point(418, 166);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(22, 6);
            this.lbl2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lbl2.TabIndex = 104;
            this.lbl2.TabStop = false;
            this.lbl2.Text = "CH2";
            this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl2.ToolTipText = null;
            // 
            // lbl1
            // 
            this.lbl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lbl1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lbl1.ForeColor = System.Drawing.Color.White;
            this.lbl1.Location = new System.Drawing.Point(374, 166);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(20, 6);
            this.lbl1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lbl1.TabIndex = 103;
            this.lbl1.TabStop = false;
            this.lbl1.Text = "CH1";
            this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl1.ToolTipText = null;
            // 
            // lblClipTEXT
            // 
            this.lblClipTEXT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblClipTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblClipTEXT.ForeColor = System.Drawing.Color.White;
            this.lblClipTEXT.Location = new System.Drawing.Point(395, 12);
            this.lblClipTEXT.Name = "lblClipTEXT";
            this.lblClipTEXT.Size = new System.Drawing.Size(24, 6);
            this.lblClipTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblClipTEXT.TabIndex = 102;
            this.lblClipTEXT.TabStop = false;
            this.lblClipTEXT.Text = "CLIP";
            this.lblClipTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblClipTEXT.ToolTipText = null;
            // 
            // gmOutputPeak2
            // 
            this.gmOutputPeak2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmOutputPeak2.BackColor1 = System.Drawing.Color.Black;
            this.gmOutputPeak2.BackColor2 = System.Drawing.Color.Gray;
            this.gmOutputPeak2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmOutputPeak2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutputPeak2.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak2.Location = new System.Drawing.Point(431, 21);
            this.gmOutputPeak2.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak2.MaxValue = 0D;
            this.gmOutputPeak2.MidColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak2.MinValue = -80D;
            this.gmOutputPeak2.Name = "gmOutputPeak2";
            this.gmOutputPeak2.PeakColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak2.Size = new System.Drawing.Size(6, 141);
            this.gmOutputPeak2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutputPeak2.TabIndex = 100;
            this.gmOutputPeak2.TabStop = false;
            this.gmOutputPeak2.ToolTipText = null;
            // 
            // ilOutputClip2
            // 
            this.ilOutputClip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.ilOutputClip2.Location = new System.Drawing.Point(425, 11);
            minMaxImg1.Image = global::WelneTix.Properties.Resources.redLED_OFF_9x7;
            minMaxImg1.MaxString = "0";
            minMaxImg1.MinString = "0";
            minMaxImg2.Image = global::WelneTix.Properties.Resources.redLED_ON_9x7;
            minMaxImg2.MaxString = "1";
            minMaxImg2.MinString = "1";
            this.ilOutputClip2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg1,
        minMaxImg2};
            this.ilOutputClip2.Name = "ilOutputClip2";
            this.ilOutputClip2.Size = new System.Drawing.Size(9, 7);
            this.ilOutputClip2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilOutputClip2.TabIndex = 101;
            this.ilOutputClip2.TabStop = false;
            this.ilOutputClip2.ToolTipText = null;
            // 
            // gmOutputRMS2
            // 
            this.gmOutputRMS2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmOutputRMS2.BackColor1 = System.Drawing.Color.Black;
            this.gmOutputRMS2.BackColor2 = System.Drawing.Color.Gray;
            this.gmOutputRMS2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmOutputRMS2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutputRMS2.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS2.Location = new System.Drawing.Point(420, 21);
            this.gmOutputRMS2.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS2.MaxValue = 0D;
            this.gmOutputRMS2.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS2.MinValue = -80D;
            this.gmOutputRMS2.Name = "gmOutputRMS2";
            this.gmOutputRMS2.PeakColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS2.Size = new System.Drawing.Size(10, 141);
            this.gmOutputRMS2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutputRMS2.TabIndex = 99;
            this.gmOutputRMS2.TabStop = false;
            this.gmOutputRMS2.ToolTipText = null;
            // 
            // gmOutputPeak1
            // 
            this.gmOutputPeak1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmOutputPeak1.BackColor1 = System.Drawing.Color.Black;
            this.gmOutputPeak1.BackColor2 = System.Drawing.Color.Gray;
            this.gmOutputPeak1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmOutputPeak1.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutputPeak1.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak1.Location = new System.Drawing.Point(387, 21);
            this.gmOutputPeak1.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak1.MaxValue = 0D;
            this.gmOutputPeak1.MidColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak1.MinValue = -80D;
            this.gmOutputPeak1.Name = "gmOutputPeak1";
            this.gmOutputPeak1.PeakColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmOutputPeak1.Size = new System.Drawing.Size(6, 141);
            this.gmOutputPeak1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutputPeak1.TabIndex = 97;
            this.gmOutputPeak1.TabStop = false;
            this.gmOutputPeak1.ToolTipText = null;
            // 
            // ilOutputClip1
            // 
            this.ilOutputClip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.ilOutputClip1.Location = new System.Drawing.Point(381, 11);
            minMaxImg3.Image = global::WelneTix.Properties.Resources.redLED_OFF_9x7;
            minMaxImg3.MaxString = "0";
            minMaxImg3.MinString = "0";
            minMaxImg4.Image = global::WelneTix.Properties.Resources.redLED_ON_9x7;
            minMaxImg4.MaxString = "1";
            minMaxImg4.MinString = "1";
            this.ilOutputClip1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg3,
        minMaxImg4};
            this.ilOutputClip1.Name = "ilOutputClip1";
            this.ilOutputClip1.Size = new System.Drawing.Size(9, 7);
            this.ilOutputClip1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilOutputClip1.TabIndex = 98;
            this.ilOutputClip1.TabStop = false;
            this.ilOutputClip1.ToolTipText = null;
            // 
            // gmOutputRMS1
            // 
            this.gmOutputRMS1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmOutputRMS1.BackColor1 = System.Drawing.Color.Black;
            this.gmOutputRMS1.BackColor2 = System.Drawing.Color.Gray;
            this.gmOutputRMS1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmOutputRMS1.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutputRMS1.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS1.Location = new System.Drawing.Point(376, 21);
            this.gmOutputRMS1.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS1.MaxValue = 0D;
            this.gmOutputRMS1.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS1.MinValue = -80D;
            this.gmOutputRMS1.Name = "gmOutputRMS1";
            this.gmOutputRMS1.PeakColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS1.Size = new System.Drawing.Size(10, 141);
            this.gmOutputRMS1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutputRMS1.TabIndex = 96;
            this.gmOutputRMS1.TabStop = false;
            this.gmOutputRMS1.ToolTipText = null;
            // 
            // teltaNexTickMarker1
            // 
            this.teltaNexTickMarker1.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Outside;
            this.teltaNexTickMarker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.teltaNexTickMarker1.DisplayLabels = true;
            this.teltaNexTickMarker1.DisplayTicks = true;
            this.teltaNexTickMarker1.Font = new System.Drawing.Font("Arial Narrow", 6.75F);
            this.teltaNexTickMarker1.ForeColor = System.Drawing.Color.White;
            this.teltaNexTickMarker1.HighMargin = 0;
            this.teltaNexTickMarker1.LabelOffset = 1;
            this.teltaNexTickMarker1.LeftMargin = 0;
            this.teltaNexTickMarker1.Location = new System.Drawing.Point(395, 17);
            this.teltaNexTickMarker1.LowMargin = 0;
            this.teltaNexTickMarker1.MajorTickColor = System.Drawing.Color.White;
            this.teltaNexTickMarker1.MajorTickCount = 9;
            this.teltaNexTickMarker1.MajorTickLength = 10;
            this.teltaNexTickMarker1.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.teltaNexTickMarker1.MinorSplit = true;
            this.teltaNexTickMarker1.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.teltaNexTickMarker1.MinorTickCount = 2;
            this.teltaNexTickMarker1.MinorTickLength = 5;
            this.teltaNexTickMarker1.Name = "teltaNexTickMarker1";
            this.teltaNexTickMarker1.RightMargin = 0;
            this.teltaNexTickMarker1.Size = new System.Drawing.Size(24, 160);
            this.teltaNexTickMarker1.TabIndex = 95;
            this.teltaNexTickMarker1.TabStop = false;
            this.teltaNexTickMarker1.TickLabels = new string[] {
        "0",
        "10",
        "20",
        "30",
        "40",
        "50",
        "60",
        "70",
        "80"};
            this.teltaNexTickMarker1.TickThickness = 1;
            this.teltaNexTickMarker1.ToolTipText = null;
            // 
            // teltaNexLabel1
            // 
            this.teltaNexLabel1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel1.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel1.Location = new System.Drawing.Point(217, 55);
            this.teltaNexLabel1.Name = "teltaNexLabel1";
            this.teltaNexLabel1.Size = new System.Drawing.Size(124, 7);
            this.teltaNexLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel1.TabIndex = 94;
            this.teltaNexLabel1.TabStop = false;
            this.teltaNexLabel1.Text = "PILOT TONE CURRENT (mA)";
            this.teltaNexLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel1.ToolTipText = null;
            // 
            // lblCurrentCH2
            // 
            this.lblCurrentCH2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblCurrentCH2.BackgroundImage")));
            this.lblCurrentCH2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentCH2.Location = new System.Drawing.Point(159, 49);
            this.lblCurrentCH2.Name = "lblCurrentCH2";
            this.lblCurrentCH2.Size = new System.Drawing.Size(50, 18);
            this.lblCurrentCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblCurrentCH2.TabIndex = 93;
            this.lblCurrentCH2.TabStop = false;
            this.lblCurrentCH2.Text = "XX";
            this.lblCurrentCH2.ToolTipText = null;
            // 
            // lblCurrentCH1
            // 
            this.lblCurrentCH1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblCurrentCH1.BackgroundImage")));
            this.lblCurrentCH1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentCH1.Location = new System.Drawing.Point(103, 49);
            this.lblCurrentCH1.Name = "lblCurrentCH1";
            this.lblCurrentCH1.Size = new System.Drawing.Size(50, 18);
            this.lblCurrentCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblCurrentCH1.TabIndex = 92;
            this.lblCurrentCH1.TabStop = false;
            this.lblCurrentCH1.Text = "XX";
            this.lblCurrentCH1.ToolTipText = null;
            // 
            // teltaNexLabel5
            // 
            this.teltaNexLabel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel5.BackgroundImage")));
            this.teltaNexLabel5.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel5.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel5.Location = new System.Drawing.Point(291, 10);
            this.teltaNexLabel5.Name = "teltaNexLabel5";
            this.teltaNexLabel5.Size = new System.Drawing.Size(72, 30);
            this.teltaNexLabel5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel5.TabIndex = 91;
            this.teltaNexLabel5.TabStop = false;
            this.teltaNexLabel5.Text = "                                             ";
            this.teltaNexLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel5.ToolTipText = null;
            // 
            // lblUpperThreshold
            // 
            this.lblUpperThreshold.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblUpperThreshold.ForeColor = System.Drawing.Color.White;
            this.lblUpperThreshold.Location = new System.Drawing.Point(217, 103);
            this.lblUpperThreshold.Name = "lblUpperThreshold";
            this.lblUpperThreshold.Size = new System.Drawing.Size(120, 7);
            this.lblUpperThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblUpperThreshold.TabIndex = 43;
            this.lblUpperThreshold.TabStop = false;
            this.lblUpperThreshold.Text = "UPPER THRESHOLD (mA)";
            this.lblUpperThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUpperThreshold.ToolTipText = null;
            // 
            // lblLowerThreshold
            // 
            this.lblLowerThreshold.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblLowerThreshold.ForeColor = System.Drawing.Color.White;
            this.lblLowerThreshold.Location = new System.Drawing.Point(217, 78);
            this.lblLowerThreshold.Name = "lblLowerThreshold";
            this.lblLowerThreshold.Size = new System.Drawing.Size(120, 7);
            this.lblLowerThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblLowerThreshold.TabIndex = 42;
            this.lblLowerThreshold.TabStop = false;
            this.lblLowerThreshold.Text = "LOWER THRESHOLD (mA)";
            this.lblLowerThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLowerThreshold.ToolTipText = null;
            // 
            // spUpperThresholdCH2
            // 
            this.spUpperThresholdCH2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spUpperThresholdCH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spUpperThresholdCH2.Increment = 1D;
            this.spUpperThresholdCH2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.BumpEdited;
            this.spUpperThresholdCH2.Location = new System.Drawing.Point(159, 97);
            this.spUpperThresholdCH2.Name = "spUpperThresholdCH2";
            this.spUpperThresholdCH2.RelativePos = 0.5D;
            this.spUpperThresholdCH2.Size = new System.Drawing.Size(54, 20);
            this.spUpperThresholdCH2.SpinnerPosition = 0.3;
            this.spUpperThresholdCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spUpperThresholdCH2.TabIndex = 41;
            this.spUpperThresholdCH2.ToolTipText = null;
            // 
            // spUpperThresholdCH1
            // 
            this.spUpperThresholdCH1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spUpperThresholdCH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spUpperThresholdCH1.Increment = 1D;
            this.spUpperThresholdCH1.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.BumpEdited;
            this.spUpperThresholdCH1.Location = new System.Drawing.Point(99, 97);
            this.spUpperThresholdCH1.Name = "spUpperThresholdCH1";
            this.spUpperThresholdCH1.RelativePos = 0.5D;
            this.spUpperThresholdCH1.Size = new System.Drawing.Size(54, 20);
            this.spUpperThresholdCH1.SpinnerPosition = 0.3;
            this.spUpperThresholdCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spUpperThresholdCH1.TabIndex = 40;
            this.spUpperThresholdCH1.ToolTipText = null;
            // 
            // spLowerThresholdCH2
            // 
            this.spLowerThresholdCH2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spLowerThresholdCH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spLowerThresholdCH2.Increment = 1D;
            this.spLowerThresholdCH2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.BumpEdited;
            this.spLowerThresholdCH2.Location = new System.Drawing.Point(159, 72);
            this.spLowerThresholdCH2.Name = "spLowerThresholdCH2";
            this.spLowerThresholdCH2.RelativePos = 0.5D;
            this.spLowerThresholdCH2.Size = new System.Drawing.Size(54, 20);
            this.spLowerThresholdCH2.SpinnerPosition = 0.3;
            this.spLowerThresholdCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spLowerThresholdCH2.TabIndex = 39;
            this.spLowerThresholdCH2.ToolTipText = null;
            // 
            // spLowerThresholdCH1
            // 
            this.spLowerThresholdCH1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spLowerThresholdCH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spLowerThresholdCH1.Increment = 1D;
            this.spLowerThresholdCH1.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.BumpEdited;
            this.spLowerThresholdCH1.Location = new System.Drawing.Point(99, 72);
            this.spLowerThresholdCH1.Name = "spLowerThresholdCH1";
            this.spLowerThresholdCH1.RelativePos = 0.5D;
            this.spLowerThresholdCH1.Size = new System.Drawing.Size(54, 20);
            this.spLowerThresholdCH1.SpinnerPosition = 0.3;
            this.spLowerThresholdCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spLowerThresholdCH1.TabIndex = 38;
            this.spLowerThresholdCH1.ToolTipText = null;
            // 
            // lblReportErrorsViaAux
            // 
            this.lblReportErrorsViaAux.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportErrorsViaAux.ForeColor = System.Drawing.Color.White;
            this.lblReportErrorsViaAux.Location = new System.Drawing.Point(217, 175);
            this.lblReportErrorsViaAux.Name = "lblReportErrorsViaAux";
            this.lblReportErrorsViaAux.Size = new System.Drawing.Size(146, 7);
            this.lblReportErrorsViaAux.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportErrorsViaAux.TabIndex = 37;
            this.lblReportErrorsViaAux.TabStop = false;
            this.lblReportErrorsViaAux.Text = "REPORT ERRORS VIA AUX";
            this.lblReportErrorsViaAux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportErrorsViaAux.ToolTipText = null;
            // 
            // btnReportViaAuxCH1
            // 
            this.btnReportViaAuxCH1.BackColor = System.Drawing.Color.Transparent;
            this.btnReportViaAuxCH1.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnReportViaAuxCH1.EnableFlashing = false;
            this.btnReportViaAuxCH1.FlashInPhase = true;
            stateIndicationItem83.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem83.BackingImage = null;
            stateIndicationItem83.LabelColor = System.Drawing.Color.White;
            stateIndicationItem83.LabelText = null;
            stateIndicationItem83.ObsoleteStateValue = "1";
            stateIndicationItem83.StateName = "Flash Off";
            this.btnReportViaAuxCH1.FlashOffStateIndicationItem = stateIndicationItem83;
            stateIndicationItem84.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem84.BackingImage = null;
            stateIndicationItem84.LabelColor = System.Drawing.Color.White;
            stateIndicationItem84.LabelText = null;
            stateIndicationItem84.ObsoleteStateValue = "1";
            stateIndicationItem84.StateName = "Flash On";
            this.btnReportViaAuxCH1.FlashOnStateIndicationItem = stateIndicationItem84;
            this.btnReportViaAuxCH1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportViaAuxCH1.Location = new System.Drawing.Point(112, 168);
            this.btnReportViaAuxCH1.Name = "btnReportViaAuxCH1";
            stateIndicationItem87.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem87.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem75.BackingImage")));
            stateIndicationItem87.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem87.LabelText = "OFF";
            stateIndicationItem87.ObsoleteStateValue = "1";
            stateIndicationItem87.StateName = "Off";
            this.btnReportViaAuxCH1.OffStateIndicationItem = stateIndicationItem87;
            stateIndicationItem88.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem88.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem76.BackingImage")));
            stateIndicationItem88.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem88.LabelText = "ON";
            stateIndicationItem88.ObsoleteStateValue = "1";
            stateIndicationItem88.StateName = "On";
            this.btnReportViaAuxCH1.OnStateIndicationItem = stateIndicationItem88;
            this.btnReportViaAuxCH1.Size = new System.Drawing.Size(26, 20);
            this.btnReportViaAuxCH1.StateButtonIndicationItem = stateIndicationItem88;
            this.btnReportViaAuxCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnReportViaAuxCH1.TabIndex = 35;
            this.btnReportViaAuxCH1.TextOffset = new System.Drawing.Point(4, 4);
            this.btnReportViaAuxCH1.TimerInterval = 0;
            this.btnReportViaAuxCH1.ToolTipText = null;
            // 
            // btnReportViaAuxCH2
            // 
            this.btnReportViaAuxCH2.BackColor = System.Drawing.Color.Transparent;
            this.btnReportViaAuxCH2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnReportViaAuxCH2.EnableFlashing = false;
            this.btnReportViaAuxCH2.FlashInPhase = true;
            stateIndicationItem91.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem91.BackingImage = null;
            stateIndicationItem91.LabelColor = System.Drawing.Color.White;
            stateIndicationItem91.LabelText = null;
            stateIndicationItem91.ObsoleteStateValue = "1";
            stateIndicationItem91.StateName = "Flash Off";
            this.btnReportViaAuxCH2.FlashOffStateIndicationItem = stateIndicationItem91;
            stateIndicationItem92.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem92.BackingImage = null;
            stateIndicationItem92.LabelColor = System.Drawing.Color.White;
            stateIndicationItem92.LabelText = null;
            stateIndicationItem92.ObsoleteStateValue = "1";
            stateIndicationItem92.StateName = "Flash On";
            this.btnReportViaAuxCH2.FlashOnStateIndicationItem = stateIndicationItem92;
            this.btnReportViaAuxCH2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportViaAuxCH2.Location = new System.Drawing.Point(172, 168);
            this.btnReportViaAuxCH2.Name = "btnReportViaAuxCH2";
            stateIndicationItem95.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem95.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem79.BackingImage")));
            stateIndicationItem95.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem95.LabelText = "OFF";
            stateIndicationItem95.ObsoleteStateValue = "1";
            stateIndicationItem95.StateName = "Off";
            this.btnReportViaAuxCH2.OffStateIndicationItem = stateIndicationItem95;
            stateIndicationItem96.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem96.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem80.BackingImage")));
            stateIndicationItem96.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem96.LabelText = "ON";
            stateIndicationItem96.ObsoleteStateValue = "1";
            stateIndicationItem96.StateName = "On";
            this.btnReportViaAuxCH2.OnStateIndicationItem = stateIndicationItem96;
            this.btnReportViaAuxCH2.Size = new System.Drawing.Size(26, 20);
            this.btnReportViaAuxCH2.StateButtonIndicationItem = stateIndicationItem96;
            this.btnReportViaAuxCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnReportViaAuxCH2.TabIndex = 36;
            this.btnReportViaAuxCH2.TextOffset = new System.Drawing.Point(4, 4);
            this.btnReportViaAuxCH2.TimerInterval = 0;
            this.btnReportViaAuxCH2.ToolTipText = null;
            // 
            // lblReportErrorsViaNetwork
            // 
            this.lblReportErrorsViaNetwork.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReportErrorsViaNetwork.ForeColor = System.Drawing.Color.White;
            this.lblReportErrorsViaNetwork.Location = new System.Drawing.Point(217, 152);
            this.lblReportErrorsViaNetwork.Name = "lblReportErrorsViaNetwork";
            this.lblReportErrorsViaNetwork.Size = new System.Drawing.Size(146, 7);
            this.lblReportErrorsViaNetwork.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReportErrorsViaNetwork.TabIndex = 34;
            this.lblReportErrorsViaNetwork.TabStop = false;
            this.lblReportErrorsViaNetwork.Text = "REPORT ERRORS VIA NETWORK";
            this.lblReportErrorsViaNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReportErrorsViaNetwork.ToolTipText = null;
            // 
            // btnReportViaNetworkCH1
            // 
            this.btnReportViaNetworkCH1.BackColor = System.Drawing.Color.Transparent;
            this.btnReportViaNetworkCH1.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnReportViaNetworkCH1.EnableFlashing = false;
            this.btnReportViaNetworkCH1.FlashInPhase = true;
            stateIndicationItem99.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem99.BackingImage = null;
            stateIndicationItem99.LabelColor = System.Drawing.Color.White;
            stateIndicationItem99.LabelText = null;
            stateIndicationItem99.ObsoleteStateValue = "1";
            stateIndicationItem99.StateName = "Flash Off";
            this.btnReportViaNetworkCH1.FlashOffStateIndicationItem = stateIndicationItem99;
            stateIndicationItem100.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem100.BackingImage = null;
            stateIndicationItem100.LabelColor = System.Drawing.Color.White;
            stateIndicationItem100.LabelText = null;
            stateIndicationItem100.ObsoleteStateValue = "1";
            stateIndicationItem100.StateName = "Flash On";
            this.btnReportViaNetworkCH1.FlashOnStateIndicationItem = stateIndicationItem100;
            this.btnReportViaNetworkCH1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportViaNetworkCH1.Location = new System.Drawing.Point(112, 145);
            this.btnReportViaNetworkCH1.Name = "btnReportViaNetworkCH1";
            stateIndicationItem103.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem103.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem83.BackingImage")));
            stateIndicationItem103.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem103.LabelText = "OFF";
            stateIndicationItem103.ObsoleteStateValue = "1";
            stateIndicationItem103.StateName = "Off";
            this.btnReportViaNetworkCH1.OffStateIndicationItem = stateIndicationItem103;
            stateIndicationItem104.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem104.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem84.BackingImage")));
            stateIndicationItem104.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem104.LabelText = "ON";
            stateIndicationItem104.ObsoleteStateValue = "1";
            stateIndicationItem104.StateName = "On";
            this.btnReportViaNetworkCH1.OnStateIndicationItem = stateIndicationItem104;
            this.btnReportViaNetworkCH1.Size = new System.Drawing.Size(26, 20);
            this.btnReportViaNetworkCH1.StateButtonIndicationItem = stateIndicationItem104;
            this.btnReportViaNetworkCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnReportViaNetworkCH1.TabIndex = 32;
            this.btnReportViaNetworkCH1.TextOffset = new System.Drawing.Point(4, 4);
            this.btnReportViaNetworkCH1.TimerInterval = 0;
            this.btnReportViaNetworkCH1.ToolTipText = null;
            // 
            // btnReportViaNetworkCH2
            // 
            this.btnReportViaNetworkCH2.BackColor = System.Drawing.Color.Transparent;
            this.btnReportViaNetworkCH2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnReportViaNetworkCH2.EnableFlashing = false;
            this.btnReportViaNetworkCH2.FlashInPhase = true;
            stateIndicationItem107.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem107.BackingImage = null;
            stateIndicationItem107.LabelColor = System.Drawing.Color.White;
            stateIndicationItem107.LabelText = null;
            stateIndicationItem107.ObsoleteStateValue = "1";
            stateIndicationItem107.StateName = "Flash Off";
            this.btnReportViaNetworkCH2.FlashOffStateIndicationItem = stateIndicationItem107;
            stateIndicationItem108.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem108.BackingImage = null;
            stateIndicationItem108.LabelColor = System.Drawing.Color.White;
            stateIndicationItem108.LabelText = null;
            stateIndicationItem108.ObsoleteStateValue = "1";
            stateIndicationItem108.StateName = "Flash On";
            this.btnReportViaNetworkCH2.FlashOnStateIndicationItem = stateIndicationItem108;
            this.btnReportViaNetworkCH2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportViaNetworkCH2.Location = new System.Drawing.Point(172, 145);
            this.btnReportViaNetworkCH2.Name = "btnReportViaNetworkCH2";
            stateIndicationItem111.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem111.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem87.BackingImage")));
            stateIndicationItem111.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem111.LabelText = "OFF";
            stateIndicationItem111.ObsoleteStateValue = "1";
            stateIndicationItem111.StateName = "Off";
            this.btnReportViaNetworkCH2.OffStateIndicationItem = stateIndicationItem111;
            stateIndicationItem112.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem112.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem88.BackingImage")));
            stateIndicationItem112.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem112.LabelText = "ON";
            stateIndicationItem112.ObsoleteStateValue = "1";
            stateIndicationItem112.StateName = "On";
            this.btnReportViaNetworkCH2.OnStateIndicationItem = stateIndicationItem112;
            this.btnReportViaNetworkCH2.Size = new System.Drawing.Size(26, 20);
            this.btnReportViaNetworkCH2.StateButtonIndicationItem = stateIndicationItem112;
            this.btnReportViaNetworkCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnReportViaNetworkCH2.TabIndex = 33;
            this.btnReportViaNetworkCH2.TextOffset = new System.Drawing.Point(4, 4);
            this.btnReportViaNetworkCH2.TimerInterval = 0;
            this.btnReportViaNetworkCH2.ToolTipText = null;
            // 
            // lblCH2
            // 
            this.lblCH2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCH2.ForeColor = System.Drawing.Color.White;
            this.lblCH2.Location = new System.Drawing.Point(170, 12);
            this.lblCH2.Name = "lblCH2";
            this.lblCH2.Size = new System.Drawing.Size(33, 12);
            this.lblCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblCH2.TabIndex = 31;
            this.lblCH2.TabStop = false;
            this.lblCH2.Text = "CH2";
            this.lblCH2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCH2.ToolTipText = null;
            // 
            // lblCH1
            // 
            this.lblCH1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCH1.ForeColor = System.Drawing.Color.White;
            this.lblCH1.Location = new System.Drawing.Point(111, 12);
            this.lblCH1.Name = "lblCH1";
            this.lblCH1.Size = new System.Drawing.Size(33, 12);
            this.lblCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblCH1.TabIndex = 30;
            this.lblCH1.TabStop = false;
            this.lblCH1.Text = "CH1";
            this.lblCH1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCH1.ToolTipText = null;
            // 
            // lblEnable
            // 
            this.lblEnable.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblEnable.ForeColor = System.Drawing.Color.White;
            this.lblEnable.Location = new System.Drawing.Point(217, 33);
            this.lblEnable.Name = "lblEnable";
            this.lblEnable.Size = new System.Drawing.Size(40, 7);
            this.lblEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblEnable.TabIndex = 29;
            this.lblEnable.TabStop = false;
            this.lblEnable.Text = "ENABLE";
            this.lblEnable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEnable.ToolTipText = null;
            // 
            // btnEnableCH1
            // 
            this.btnEnableCH1.BackColor = System.Drawing.Color.Transparent;
            this.btnEnableCH1.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnEnableCH1.EnableFlashing = false;
            this.btnEnableCH1.FlashInPhase = true;
            stateIndicationItem115.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem115.BackingImage = null;
            stateIndicationItem115.LabelColor = System.Drawing.Color.White;
            stateIndicationItem115.LabelText = null;
            stateIndicationItem115.ObsoleteStateValue = "1";
            stateIndicationItem115.StateName = "Flash Off";
            this.btnEnableCH1.FlashOffStateIndicationItem = stateIndicationItem115;
            stateIndicationItem116.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem116.BackingImage = null;
            stateIndicationItem116.LabelColor = System.Drawing.Color.White;
            stateIndicationItem116.LabelText = null;
            stateIndicationItem116.ObsoleteStateValue = "1";
            stateIndicationItem116.StateName = "Flash On";
            this.btnEnableCH1.FlashOnStateIndicationItem = stateIndicationItem116;
            this.btnEnableCH1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnableCH1.Location = new System.Drawing.Point(112, 26);
            this.btnEnableCH1.Name = "btnEnableCH1";
            stateIndicationItem119.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem119.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem91.BackingImage")));
            stateIndicationItem119.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem119.LabelText = "OFF";
            stateIndicationItem119.ObsoleteStateValue = "1";
            stateIndicationItem119.StateName = "Off";
            this.btnEnableCH1.OffStateIndicationItem = stateIndicationItem119;
            stateIndicationItem120.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem120.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem92.BackingImage")));
            stateIndicationItem120.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem120.LabelText = "ON";
            stateIndicationItem120.ObsoleteStateValue = "1";
            stateIndicationItem120.StateName = "On";
            this.btnEnableCH1.OnStateIndicationItem = stateIndicationItem120;
            this.btnEnableCH1.Size = new System.Drawing.Size(26, 20);
            this.btnEnableCH1.StateButtonIndicationItem = stateIndicationItem120;
            this.btnEnableCH1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnEnableCH1.TabIndex = 25;
            this.btnEnableCH1.TextOffset = new System.Drawing.Point(4, 4);
            this.btnEnableCH1.TimerInterval = 0;
            this.btnEnableCH1.ToolTipText = null;
            // 
            // btnEnableCH2
            // 
            this.btnEnableCH2.BackColor = System.Drawing.Color.Transparent;
            this.btnEnableCH2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Slow;
            this.btnEnableCH2.EnableFlashing = false;
            this.btnEnableCH2.FlashInPhase = true;
            stateIndicationItem123.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem123.BackingImage = null;
            stateIndicationItem123.LabelColor = System.Drawing.Color.White;
            stateIndicationItem123.LabelText = null;
            stateIndicationItem123.ObsoleteStateValue = "1";
            stateIndicationItem123.StateName = "Flash Off";
            this.btnEnableCH2.FlashOffStateIndicationItem = stateIndicationItem123;
            stateIndicationItem124.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem124.BackingImage = null;
            stateIndicationItem124.LabelColor = System.Drawing.Color.White;
            stateIndicationItem124.LabelText = null;
            stateIndicationItem124.ObsoleteStateValue = "1";
            stateIndicationItem124.StateName = "Flash On";
            this.btnEnableCH2.FlashOnStateIndicationItem = stateIndicationItem124;
            this.btnEnableCH2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnableCH2.Location = new System.Drawing.Point(172, 26);
            this.btnEnableCH2.Name = "btnEnableCH2";
            stateIndicationItem127.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem127.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem95.BackingImage")));
            stateIndicationItem127.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem127.LabelText = "OFF";
            stateIndicationItem127.ObsoleteStateValue = "1";
            stateIndicationItem127.StateName = "Off";
            this.btnEnableCH2.OffStateIndicationItem = stateIndicationItem127;
            stateIndicationItem128.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem128.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem96.BackingImage")));
            stateIndicationItem128.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem128.LabelText = "ON";
            stateIndicationItem128.ObsoleteStateValue = "1";
            stateIndicationItem128.StateName = "On";
            this.btnEnableCH2.OnStateIndicationItem = stateIndicationItem128;
            this.btnEnableCH2.Size = new System.Drawing.Size(26, 20);
            this.btnEnableCH2.StateButtonIndicationItem = stateIndicationItem128;
            this.btnEnableCH2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnEnableCH2.TabIndex = 28;
            this.btnEnableCH2.TextOffset = new System.Drawing.Point(4, 4);
            this.btnEnableCH2.TimerInterval = 0;
            this.btnEnableCH2.ToolTipText = null;
            // 
            // teltaNexLabel4
            // 
            this.teltaNexLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.teltaNexLabel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel4.BackgroundImage")));
            this.teltaNexLabel4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel4.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel4.Location = new System.Drawing.Point(25, 40);
            this.teltaNexLabel4.Name = "teltaNexLabel4";
            this.teltaNexLabel4.Size = new System.Drawing.Size(3, 124);
            this.teltaNexLabel4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel4.TabIndex = 108;
            this.teltaNexLabel4.TabStop = false;
            this.teltaNexLabel4.Text = "2";
            this.teltaNexLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel4.ToolTipText = null;
            // 
            // lblFaderGroove2
            // 
            this.lblFaderGroove2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblFaderGroove2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblFaderGroove2.BackgroundImage")));
            this.lblFaderGroove2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblFaderGroove2.ForeColor = System.Drawing.Color.White;
            this.lblFaderGroove2.Location = new System.Drawing.Point(65, 40);
            this.lblFaderGroove2.Name = "lblFaderGroove2";
            this.lblFaderGroove2.Size = new System.Drawing.Size(3, 124);
            this.lblFaderGroove2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblFaderGroove2.TabIndex = 111;
            this.lblFaderGroove2.TabStop = false;
            this.lblFaderGroove2.Text = "2";
            this.lblFaderGroove2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFaderGroove2.ToolTipText = null;
            // 
            // PilotToneDetector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.ClientSize = new System.Drawing.Size(452, 218);
            this.Controls.Add(this.pnlBackground);
            this.Name = "PilotToneDetector";
            this.Text = "PilotToneDetector";
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slFader1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slFader2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCrossoverBypass1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCrossoverBypass2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmInputLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputPeak2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputClip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputRMS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputPeak1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilOutputClip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutputRMS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpperThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLowerThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spUpperThresholdCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spUpperThresholdCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLowerThresholdCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLowerThresholdCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportErrorsViaAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaAuxCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaAuxCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportErrorsViaNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaNetworkCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportViaNetworkCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnableCH1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnableCH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFaderGroove2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
