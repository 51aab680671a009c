/*
 * Builds the PPA product panel around a CybeVelBase node and binds its strip controls to the node
 * manager's state variables. The constructor first runs InitializeComponent, then casts the
 * panel's node. Only when that cast succeeds does it set up the program icons, the mouse handlers
 * and the three strips, and finally call AttachNodeSVsToControls. InitializeStrip numbers a
 * strip's controls one after another from a base, so the order of the arguments decides which SV
 * each control drives.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;

namespace CybeVel
{
    /// <summary>
    /// The halves of the PPA product panel that are missing: its constructor and the controls
    /// InitializeComponent lays out (rebuilt from it).
    /// </summary>
    public partial class ProductFormPPA
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The panel's node as CybeVelBase, or null when Node is some other type; in that case the
        /// constructor stops once the controls are laid out.
        /// </summary>
        private CybeVelBase ppaNode;

        public ProductFormPPA(List<PanelNode> nodes)
            : base(nodes)
        {
            // Runs before any binding because the control fields below have no initializers and
            // hold null until they are assigned.
            InitializeComponent();
            ppaNode = Node as CybeVelBase;
            // A node of another type leaves the laid-out controls with no icon, mouse or SV setup.
            if (ppaNode == null)
                return;
            InitializeProgramIcons();
            InitializeMouseHandlers();
            // Input channel 1 from base 100 gives fader 101, mute 102, polarity 103, sensitivity
            // 104, clip 105, peak 106 and RMS 107. The mute at 102 equals the 100 * channel + 2
            // that CybeVelUtils.SetupProgIconSVIDs gives channel 1's icons.
            InitializeStrip(100, slInputFader1, btnInputMute1, btnInputPolarity1, rbSensitivity1, ilInputClip1, gmInputPeak1, gmInputRMS1);
            // Channel 2 uses the same order from base 200, so its mute is SV 202.
            InitializeStrip(200, slInputFader2, btnInputMute2, btnInputPolarity2, rbSensitivity2, ilInputClip2, gmInputPeak2, gmInputRMS2);
            // The eleven output controls take OutputSVBase + 1 to + 11, with the meters in
            // RMS-then-peak order here, followed by gmGR and the four status lamps.
            InitializeStrip(CybeVelBase.OutputSVBase, slOutputFader, btnOutputMute, btnOutputPolarity, ilOutputClip, gmOutputRMS, gmOutputPeak, gmGR, ilReady, ilLimit, ilThermal, ilFault);
            // Runs last, after every strip control has its SV number.
            AttachNodeSVsToControls();
        }

        /// <summary>A strip's controls, in order, on the node manager's SVs b + 1, b + 2 … (CybeVelBase).</summary>
        private void InitializeStrip(ushort b, params TeltaNexSVControl[] controls)
        {
            // Control i gets SV b + i + 1, cast to ushort, so a base within the control count of
            // 65535 wraps to low SV numbers; an empty list binds nothing.
            for (int i = 0; i < controls.Length; i++)
                InitializeControl(controls[i], true, (ushort)(b + i + 1));
        }

        /// <summary>
        /// None of the panels is passed to InitializeStrip, so the constructor binds none of them
        /// to an SV.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlNormal;
        /// <summary>
        /// piErrorReporting, piSigGen and piAmpInfo end in no digit, so CybeVelUtils.Icons never
        /// selects them for any channel index.
        /// </summary>
        private CyriTix.CrownProgIcon piErrorReporting;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel115;
        /// <summary>
        /// Icons whose names end in 1 are picked for index 1 and those ending in 2 for index 2,
        /// because CybeVelUtils.Icons filters by name suffix.
        /// </summary>
        private CyriTix.CrownProgIcon piSysEQ1;
        private CyriTix.CrownProgIcon piSpkrTuning2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanOut2;
        private CyriTix.CrownProgIcon piXOver2;
        private CyriTix.CrownProgIcon piOutEQ2;
        private CyriTix.CrownProgIcon piOutDelay2;
        private CyriTix.CrownProgIcon piLimit2;
        private CyriTix.CrownProgIcon piComp1;
        private CyriTix.CrownProgIcon piSpkrTuning1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanOut1;
        private CyriTix.CrownProgIcon piXOver1;
        private CyriTix.CrownProgIcon piOutEQ1;
        private CyriTix.CrownProgIcon piOutDelay1;
        private CyriTix.CrownProgIcon piInDelay1;
        private CyriTix.CrownProgIcon piLimit1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblCompTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSpkrTuningTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLogo;
        private CyriTix.CrownProgIcon piSigGen;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutDelayTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutEQTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblXOverTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInEQTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInDelayTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlActiveHelp;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblHelp;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblModelName;
        /// <summary>
        /// The preset buttons belong to no strip and get no SV from the constructor.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnPresetStore;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnPresetRecall;
        private CyriTix.CrownProgIcon piAmpInfo;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLimitTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlPresetQuick;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetSelect;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBasic;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutput;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutputClip;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnOutputPolarity;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slOutputFader;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnOutputMute;
        /// <summary>
        /// Tick markers and labels are left out of the strips, so they use up no SV numbers.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmOutputLevel;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblFaultTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblTempTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLimitTEXT1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReadyTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutputMeters;
        /// <summary>
        /// The status lamps ilReady, ilLimit, ilThermal and ilFault take output SVs base + 8 to
        /// base + 11, in that order.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilFault;
        /// <summary>
        /// gmGR is output SV base + 7.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmGR;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmOutputRMS;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilOutputClip;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmOutputPeak;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilReady;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLimit;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilThermal;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmOutputMeters;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlFaders;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInputClip1;
        /// <summary>
        /// rbSensitivity1 is the fourth control of strip 1, so it is input SV 104.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns rbSensitivity1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblINTEXT1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlAttenuator1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnInputPolarity1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slInputFader1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnInputMute1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputLevel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputMeters1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeter1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChannel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmInputRMS1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmInputPeak1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilInputClip1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeters;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInputClip2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns rbSensitivity2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputLevel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputMeters2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlAttenuator2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnInputPolarity2;
        /// <summary>
        /// slInputFader2 is the first control of strip 2 and takes SV 201.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slInputFader2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnInputMute2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblINTEXT2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeter2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChannel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmInputRMS2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmInputPeak2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilInputClip2;
        /// <summary>
        /// A plain WinForms Button rather than a TeltaNexSVControl, so it cannot be passed to
        /// InitializeStrip.
        /// </summary>
        private System.Windows.Forms.Button btnCollapse;
        private System.Drawing.SizeF AutoScaleDimensions;
        private System.Drawing.Size AutoScrollMinSize;
        private System.Drawing.Size ClientSize;
    }
}
