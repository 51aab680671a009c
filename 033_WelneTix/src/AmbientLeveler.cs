/*
 * A Windows Forms editor for a two-channel ambient leveler. It binds sliders, spinners, buttons,
 * meters and status images to indexed state variables on the node's leveler, amp-output and
 * input-router objects. It also reacts to changes in a shared mode/link pair and in the
 * amplifier's global mode. The constructor binds controls through InitSVIDs, applies the current
 * mode/link visibility and sets meter subranges. OnLoad then records the background image and size
 * before calling AmpMode_SvChanged, which needs that record to restore the two-channel layout.
 * When the amp mode reads "Bridge (1x1)", the second-channel panel and link controls are hidden
 * and the background panel shrinks to half width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utilities;
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;
using CyriTix;
using ZenreVo;
using WelneTix.Properties;
using Raize.CodeSiteLogging;

namespace WelneTix
{
	/// <summary>
	/// The Ambient Leveler EVVANEX form.
	/// </summary>
	public partial class AmbientLeveler : CrownEVVANEXControlForm
    {
        private IContainer components;
        private TeltaNexPanel pnlBackground;
        private TeltaNexLabel lblAmbientLeveler;
        private TeltaNexComboBox cbMode;
        private TeltaNexLabel lblForce;
        private TeltaNexLabel lblMode;
        private TeltaNexLabel lblStatus;
        private TeltaNexOnOffButton btnEnable;
        private TeltaNexImgList ilStatus;
        private TeltaNexSliderV slProgramGapThreshold;
        private TeltaNexLabel teltaNexLabel1;
        private TeltaNexSliderV slAmbientSenseThreshold;
        private TeltaNexLabel teltaNexLabel2;
        private TeltaNexTickMarker tmLevels;
        private TeltaNexLabel lblThreshold;
        private TeltaNexLabel lblSense;
        private TeltaNexLabel lblAmbient;
        private TeltaNexLabel lblThreshold2;
        private TeltaNexLabel lblGap;
        private TeltaNexLabel lblProgram;
        private TeltaNexLabel lbldB;
        private TeltaNexLabel lblAmpOutputTEXT;
        private TeltaNexGradMeter gmOutput;
        protected TeltaNexGradMeter gmGainReduction;
        private TeltaNexPanel pnlCH1;
        private TeltaNexLabel lblExpansionRatio;
        private TeltaNexSpinner spExpansionRatio;
        private TeltaNexLabel lblSenseDelay;
        private TeltaNexSpinner spSenseDelay;
        private TeltaNexTickMarker tmMinMax;
        private TeltaNexLabel lblGapForcePeriod;
        private TeltaNexSpinner spGapForcePeriod;
        private TeltaNexSliderV slGainMin;
        private TeltaNexLabel teltaNexLabel25;
        private TeltaNexSliderV slGainMax;
        private TeltaNexLabel teltaNexLabel24;
        private TeltaNexLabel lblGain2;
        private TeltaNexLabel lblMin;
        private TeltaNexLabel lblGain3;
        private TeltaNexLabel lblMax;
        private TeltaNexGradMeter gmGain;
        private TeltaNexTickMarker teltaNexTickMarker1;
        private TeltaNexLabel lblGain;
        private TeltaNexLabel lblLink;
        private TeltaNexOnOffButton btnLink;
        private TeltaNexMomentaryButton btnForce;
        private TeltaNexLabel lblMin1;
        private TeltaNexLabel lblSec;
        private TeltaNexPanel pnlCH2;
        private TeltaNexLabel lblMin4;
        private TeltaNexLabel lblSec2;
        private TeltaNexMomentaryButton btnForce2;
        private TeltaNexLabel lblGain4;
        private TeltaNexLabel lblGain5;
        private TeltaNexLabel lblMin2;
        private TeltaNexLabel lblGain6;
        private TeltaNexLabel lblMax2;
        private TeltaNexTickMarker tmMinMax2;
        private TeltaNexLabel lblGapForcePeriod2;
        private TeltaNexSpinner spGapForcePeriod2;
        private TeltaNexLabel lblSenseDelay2;
        private TeltaNexSpinner spSenseDelay2;
        private TeltaNexLabel lblExpansionRatio2;
        private TeltaNexSpinner spExpansionRatio2;
        private TeltaNexOnOffButton btnEnable2;
        private TeltaNexSliderV slProgramGapThreshold2;
        private TeltaNexSliderV slAmbientSenseThreshold2;
        private TeltaNexLabel teltaNexLabel13;
        private TeltaNexLabel lblAmbientLeveler2;
        private TeltaNexLabel lblForce2;
        private TeltaNexLabel lblStatus2;
        private TeltaNexImgList ilStatus2;
        private TeltaNexTickMarker tmLevels2;
        private TeltaNexLabel lblProgram2;
        private TeltaNexLabel lblGap2;
        private TeltaNexLabel lblThreshold4;
        private TeltaNexLabel lblAmpOutputTEXT2;
        private TeltaNexLabel lblAmbient2;
        private TeltaNexGradMeter gmOutput2;
        private TeltaNexLabel lblSense2;
        private TeltaNexLabel lblThreshold3;
        private TeltaNexLabel teltaNexLabel26;
        private TeltaNexLabel teltaNexLabel27;
        private TeltaNexSliderV slGainMin2;
        private TeltaNexSliderV slGainMax2;
        private TeltaNexGradMeter gmGain2;
        private TeltaNexLabel teltaNexLabel28;
        private TeltaNexLabel teltaNexLabel29;
        protected TeltaNexGradMeter gmGainReduction2;
        private TeltaNexTickMarker teltaNexTickMarker2;
        private TeltaNexGradMeter gmInputRouterRMS2;
        private TeltaNexGradMeter gmInputRouterRMS1;
        private TeltaNexLabel lblForceOff2;
        private TeltaNexLabel lblForceOff1;
        private TeltaNexImgList ilForcedOff1;
        private TeltaNexImgList ilForcedOff2;
        /// <summary>
        /// Still false when the constructor calls InitSVIDs, so the second-channel bindings are
        /// made there; AmpMode_SvChanged later updates this flag but only changes layout from it.
        /// </summary>
        private bool ampModeBridged = false;
        /// <summary>
        /// Recorded in OnLoad so AmpMode_SvChanged can put the two-channel background back after a
        /// bridged layout has replaced it.
        /// </summary>
        private Image originalBackground;
        /// <summary>
        /// Full two-channel panel size from OnLoad; the bridged layout halves its width, and the
        /// unbridged layout restores it unchanged.
        /// </summary>
        private Size originalBackgroundSize;

        /// <summary>
        /// Create the form.
        /// </summary>
        ///<param name="node">TELTANEX.Storage node</param>
		public AmbientLeveler(Node node) : base(node)
        {
            InitializeComponent();

            this.titleText = "Ambient Leveler";
            
            
            // Logs the value of leveler 0's state variable 4 (the one bound to
            // slAmbientSenseThreshold) before binding, and again once the subranges are set.
            CodeSiteProxy.SendFmtMsg("{0}", (this.node as WelneTixBase).ObjAmbientLeveler[0].StateVariables[4].Value);
            InitSVIDs();
            // Null sender and null sv with ParameterChange apply the visibility rules for the
            // current mode and link; because sv is null, the Master auto-link branch is skipped.
            CommonValue_SvChanged(null, null, eSvChangeType.ParameterChange);
            // Set the default subrange for the gain meter
            BraveRia.SetMeterSubRange(gmGain, 0.0, 20.0);
            BraveRia.SetMeterSubRange(gmGain2, 0.0, 20.0);
            BraveRia.SetMeterSubRange(gmGainReduction, -20.0, 0.0);
            BraveRia.SetMeterSubRange(gmGainReduction2, -20.0, 0.0);
            BraveRia.SetMeterSubRange(gmOutput, -80.0, 0.0);
            BraveRia.SetMeterSubRange(gmOutput2, -80.0, 0.0);
            BraveRia.SetMeterSubRange(gmInputRouterRMS1, -80.0, 0.0);
            BraveRia.SetMeterSubRange(gmInputRouterRMS2, -80.0, 0.0);
            CodeSiteProxy.SendFmtMsg("{0}", (this.node as WelneTixBase).ObjAmbientLeveler[0].StateVariables[4].Value);

        }

        /// <summary>
        /// Create the form without a node.
        /// </summary>
        public AmbientLeveler()
        {
            // Builds only the designer layout: no state variables are bound, no handlers are set
            // up here and no meter subranges are applied.
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then the panel's image and size are recorded before any
            // layout change can alter them.
            base.OnLoad(e);
            originalBackground = pnlBackground.BackgroundImage;
            originalBackgroundSize = pnlBackground.Size;
            // Must follow the recording above; otherwise the bridged branch would halve a default
            // 0x0 Size and the unbridged branch would restore a null background.
            AmpMode_SvChanged(null, null, eSvChangeType.ParameterChange);
        }

        /// <summary>
        /// Subscribes the amp global variable 1 to the layout handler, and both common variables (0
        /// and 1) to the visibility handler.
        /// </summary>
        public override void InitializeChangeHandlers()
        {
            (node as WelneTixBase).ObjAmpGlobal.StateVariables[1].SvChanged += new SvChangeHandler(AmpMode_SvChanged);
            (node as WelneTixBase).ObjAmbientCommon.StateVariables[1].SvChanged += new SvChangeHandler(CommonValue_SvChanged);
            (node as WelneTixBase).ObjAmbientCommon.StateVariables[0].SvChanged += new SvChangeHandler(CommonValue_SvChanged);
            base.InitializeChangeHandlers();
        }

        /// <summary>
        /// Mirrors InitializeChangeHandlers one for one; removing with new delegate instances works
        /// because delegates compare equal by target and method.
        /// </summary>
        public override void UnInitializeChangeHandlers()
        {
            (node as WelneTixBase).ObjAmpGlobal.StateVariables[1].SvChanged -= new SvChangeHandler(AmpMode_SvChanged);
            (node as WelneTixBase).ObjAmbientCommon.StateVariables[1].SvChanged -= new SvChangeHandler(CommonValue_SvChanged);
            (node as WelneTixBase).ObjAmbientCommon.StateVariables[0].SvChanged -= new SvChangeHandler(CommonValue_SvChanged);
            CodeSiteProxy.SendFmtMsg("{0}", (node as WelneTixBase).ObjAmbientLeveler[0].StateVariables[4].Value);
            base.UnInitializeChangeHandlers();
        }


        /// <summary>
        /// We patch the controls with the StateVariables
        /// </summary>
		private void InitSVIDs()
        {
            // Leveler object 0 drives channel 1. The same index set (0 enable, 1 force, 14
            // forced-off image, 11 status image, 4 and 3 thresholds, 6, 5 and 2 spinners, 7 and 8
            // gain limits) is repeated for object 1 below.
            InitializeControl(btnEnable, (node as WelneTixBase).ObjAmbientLeveler[0], 0);
            InitializeControl(btnForce, (node as WelneTixBase).ObjAmbientLeveler[0], 1);
            InitializeControl(ilForcedOff1, (node as WelneTixBase).ObjAmbientLeveler[0], 14);
            InitializeControl(ilStatus, (node as WelneTixBase).ObjAmbientLeveler[0], 11);
            InitializeControl(slAmbientSenseThreshold, (node as WelneTixBase).ObjAmbientLeveler[0], 4);
            InitializeControl(slProgramGapThreshold, (node as WelneTixBase).ObjAmbientLeveler[0], 3);
            InitializeControl(spExpansionRatio, (node as WelneTixBase).ObjAmbientLeveler[0], 6);
            InitializeControl(spSenseDelay, (node as WelneTixBase).ObjAmbientLeveler[0], 5);
            InitializeControl(spGapForcePeriod, (node as WelneTixBase).ObjAmbientLeveler[0], 2);
            InitializeControl(slGainMax, (node as WelneTixBase).ObjAmbientLeveler[0], 7);
            InitializeControl(slGainMin, (node as WelneTixBase).ObjAmbientLeveler[0], 8);
            // gmGain and gmGainReduction both read variable 10; they differ only in the subrange
            // set in the constructor, 0 to 20 versus -20 to 0.
            InitializeControl(gmGain, (node as WelneTixBase).ObjAmbientLeveler[0], 10);
            
            InitializeControl(gmGainReduction, (node as WelneTixBase).ObjAmbientLeveler[0], 10);

            // Channel 1's output meter reads variable 3 of amp output 0, and its input meter reads
            // variable 13 of input router 0.
            InitializeControl(gmOutput, (node as WelneTixBase).ObjAmpOutput[0], 3);
            InitializeControl(gmInputRouterRMS1, (node as WelneTixBase).ObjInputRouter[0], 13);

            // Channel-2 controls are bound to leveler, amp-output and input-router index 1 only
            // when the amp is not bridged.
            if (!ampModeBridged)
            {
                InitializeControl(btnEnable2, (node as WelneTixBase).ObjAmbientLeveler[1], 0);
                InitializeControl(btnForce2, (node as WelneTixBase).ObjAmbientLeveler[1], 1);
                InitializeControl(ilForcedOff2, (node as WelneTixBase).ObjAmbientLeveler[1], 14);
                InitializeControl(ilStatus2, (node as WelneTixBase).ObjAmbientLeveler[1], 11);
                InitializeControl(slAmbientSenseThreshold2, (node as WelneTixBase).ObjAmbientLeveler[1], 4);
                InitializeControl(slProgramGapThreshold2, (node as WelneTixBase).ObjAmbientLeveler[1], 3);
                InitializeControl(spExpansionRatio2, (node as WelneTixBase).ObjAmbientLeveler[1], 6);
                InitializeControl(spSenseDelay2, (node as WelneTixBase).ObjAmbientLeveler[1], 5);
                InitializeControl(spGapForcePeriod2, (node as WelneTixBase).ObjAmbientLeveler[1], 2);
                InitializeControl(slGainMax2, (node as WelneTixBase).ObjAmbientLeveler[1], 7);
                InitializeControl(slGainMin2, (node as WelneTixBase).ObjAmbientLeveler[1], 8);
                InitializeControl(gmGain2, (node as WelneTixBase).ObjAmbientLeveler[1], 10);

                InitializeControl(gmGainReduction2, (node as WelneTixBase).ObjAmbientLeveler[1], 10);

                InitializeControl(gmOutput2, (node as WelneTixBase).ObjAmpOutput[1], 3);
                InitializeControl(gmInputRouterRMS2, (node as WelneTixBase).ObjInputRouter[1], 13);
            }

            // The mode combo and link button share the common object's variables 0 and 1, the same
            // two that CommonValue_SvChanged reads to set visibility.
            InitializeControl(cbMode, (node as WelneTixBase).ObjAmbientCommon, 0);
            InitializeControl(btnLink, (node as WelneTixBase).ObjAmbientCommon, 1);

            // All four threshold sliders, channel 2's included, are given the same lower bound
            // text, and Attached is called after each assignment.
            var slThresMin = "-80.0dB";
            slAmbientSenseThreshold.SVMin = slThresMin;
            slAmbientSenseThreshold.Attached();
            slAmbientSenseThreshold2.SVMin = slThresMin;
            slAmbientSenseThreshold2.Attached();
            slProgramGapThreshold.SVMin = slThresMin;
            slProgramGapThreshold.Attached();
            slProgramGapThreshold2.SVMin = slThresMin;
            slProgramGapThreshold2.Attached();
            

        }

        private void CommonValue_SvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // Link is the common variable 1 unit value converted to bool, so any nonzero value
            // counts as linked; mode is compared below as its parameter text.
            var link = Convert.ToBoolean((node as WelneTixBase).ObjAmbientCommon.StateVariables[1].UnitValue);
            var mode = (node as WelneTixBase).ObjAmbientCommon.StateVariables[0].ParameterValue;

            // Other change types are ignored, so only parameter changes alter visibility or the
            // link.
            if (type == eSvChangeType.ParameterChange)
            {
                // Channel 2's enable and sense-delay controls are hidden whenever the channels are
                // linked.
                btnEnable2.Visible =
                spSenseDelay2.Visible =
                lblSenseDelay2.Visible =
                lblSec2.Visible = !link;

                // Channel 2's force controls need both conditions: for example, unlinked with mode
                // "Master" shows them, unlinked with "Slave" hides them, and linked hides them in
                // any mode.
                btnForce2.Visible =
                lblForce2.Visible =
                spGapForcePeriod2.Visible =
                lblGapForcePeriod2.Visible =
                lblMin4.Visible = !link && (mode != "Slave");

                // Channel 1's force controls depend only on mode: they are hidden in "Slave"
                // whatever the link state.
                btnForce.Visible =
                lblForce.Visible =
                spGapForcePeriod.Visible =
                lblGapForcePeriod.Visible =
                lblMin1.Visible = (mode != "Slave");

                // Switching Mode to "Master" forces link on: it writes 1.0 to common variable 1
                // and fires a change notification so listeners see the new value. The name check
                // limits this to changes of Mode, and the != 1.0 test skips the write when already
                // linked.
                if ((mode == "Master") && (sv != null))
                {
                    if ((sv.Name == "Mode") && ((node as WelneTixBase).ObjAmbientCommon.StateVariables[1].UnitValue != 1.0))
                    {
                        (node as WelneTixBase).ObjAmbientCommon.StateVariables[1].UnitValue = 1.0;
                        (node as WelneTixBase).ObjAmbientCommon.StateVariables[1].FireChangeNotification(this, eSvChangeType.ParameterChange);
                    }
                }
            }
        }

        private void AmpMode_SvChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.ParameterChange)
            {
                // Bridged only when the parameter text is exactly "Bridge (1x1)"; any other value
                // gives the two-channel layout.
                ampModeBridged = ((node as WelneTixBase).ObjAmpGlobal.StateVariables[1].ParameterValue == "Bridge (1x1)");

                // The bridged layout uses a separate single-channel image resource; the unbridged
                // layout restores the image recorded in OnLoad.
                pnlBackground.BackgroundImage = ampModeBridged ? Resources.AmbientLeveler_Single : originalBackground;

                lblAmbientLeveler.Text = ampModeBridged ? "Ambient Leveler" : "CH1 Ambient Leveler";
                
                btnLink.Visible = !ampModeBridged;
                lblLink.Visible = !ampModeBridged;
                // Hiding pnlCH2 removes every channel-2 control at once, and the link button goes
                // with it because it has no meaning for one channel.
                pnlCH2.Visible = !ampModeBridged;

                // For example, a recorded 800x400 panel becomes 400x400 when bridged; the form
                // width then becomes the panel width plus twice the fixed frame border width.
                pnlBackground.Size = ampModeBridged ? new Size(originalBackgroundSize.Width / 2, originalBackgroundSize.Height) : originalBackgroundSize;
                this.Width = pnlBackground.Width + SystemInformation.FixedFrameBorderSize.Width * 2;
                // Keeps the mode combo flush with the panel's right edge after the resize, with
                // its label placed directly to its left.
                cbMode.Left = pnlBackground.Right - cbMode.Width;
                lblMode.Left = cbMode.Left - lblMode.Width;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Resets the scroll minimum to 1x1 on every resize, before the base class handles the
            // size change.
            AutoScrollMinSize = new Size(1, 1);
            base.OnSizeChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is released here, and only during an
            // explicit dispose; the rest is left to the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
