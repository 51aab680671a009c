/*
 * Binds the DSi2 product panel to its node. The constructor lays out the controls, sets the title
 * and, only when the node is a DSi2, binds each channel strip, the link buttons and LEDs and the
 * AES67 LEDs to state variables by id. It then subscribes to the two bridge-mode SVs so the
 * "bridged" labels follow them. Dispose removes those two subscriptions under the same null check.
 * Mode-entered messages rebuild the title. The rest of the file declares the control fields that
 * the layout fills and the binding reads.
 */
using CrownCommon;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace RalbeLor
{
    /// <summary>
    /// The half of the DSi2 product panel that is missing: its constructor, the controls its
    /// designer parts lay out, and the binding of the channel controls to the node's SVs (DSi2).
    /// </summary>
    public partial class ProductFormDSi2 : GalneTix, IHandleModeChanged<IModeEnteredMessage>
    {
        /// <summary>
        /// The order of steps matters. The controls must exist before they are bound, and the title
        /// and timer are set for any node, so a node that is not a DSi2 still gets a titled panel,
        /// only without bindings.
        /// </summary>
        public ProductFormDSi2(Node node, FormTypes formType)
            : base(node, formType)
        {
            // Must run first: the control fields below have no initializer, so the strip and label
            // arrays built during binding would otherwise hold null entries.
            InitializeComponent();
            // The title is the node's address and name joined by " - "; for example, address 5 and
            // name "Stage L" give "5 - Stage L".
            Text = string.Format("{0} - {1}", node.Address, node.Name);
            // The timer is enabled before the DSi2 check, so it runs even when the node is of
            // another type.
            offlineStoreTimer.Enabled = true;
            // An 'as' cast: any other node type leaves dsi null.
            dsi = node as DSi2;
            // With no DSi2, no controls are bound and no bridge handlers are added. Dispose tests
            // dsi for null, so it then skips unsubscribing as well.
            if (dsi == null)
                return;
            // Channel controls are bound with InitializeControl before AttachNodeSVsToControls is
            // called.
            InitializeChannelControls();
            AttachNodeSVsToControls();
        }

        /// <summary>
        /// Stays null when the node is not a DSi2. The bridge handler and ShowBridges are only
        /// reached once it is set, because their subscriptions are made after the null check.
        /// </summary>
        private DSi2 dsi;

        /// <summary>Binds each channel's controls (Tag: channel) and the links, bridges and AES67 LEDs to the node's SVs (DSi2).</summary>
        private void InitializeChannelControls()
        {
            // One row per channel. Each row holds twelve controls whose positions must follow
            // DSi2.ChannelSV from Level to Fault, because position i is bound to enum value i + 1.
            // A control inserted out of order would be bound to the wrong SV.
            TeltaNexSVControl[][] strips = {
                new TeltaNexSVControl[] { slFader1, btnMute1, gmInputRMS1, gmInputPeak1, ilInputClip1, gmOutputRMS1, gmOutputPeak1, ilOutputClip1, ilReady1, ilLimit1, ilThermal1, ilFault1 },
                new TeltaNexSVControl[] { slFader2, btnMute2, gmInputRMS2, gmInputPeak2, ilInputClip2, gmOutputRMS2, gmOutputPeak2, ilOutputClip2, ilReady2, ilLimit2, ilThermal2, ilFault2 },
                new TeltaNexSVControl[] { slFader3, btnMute3, gmInputRMS3, gmInputPeak3, ilInputClip3, gmOutputRMS3, gmOutputPeak3, ilOutputClip3, ilReady3, ilLimit3, ilThermal3, ilFault3 },
                new TeltaNexSVControl[] { slFader4, btnMute4, gmInputRMS4, gmInputPeak4, ilInputClip4, gmOutputRMS4, gmOutputPeak4, ilOutputClip4, ilReady4, ilLimit4, ilThermal4, ilFault4 } };
            // Three groups of four: the fader labels at 0 to 3, the output indicator labels at 4
            // to 7 and the input meter labels at 8 to 11. The channel loop reaches one label in
            // each group.
            TeltaNexLabel[] channelLabels = { lblChannel1, lblChannel2, lblChannel3, lblChannel4, lblIndicator1, lblIndicator2, lblIndicator3, lblIndicator4, lblInput1, lblInput2, lblInput3, lblInput4 };
            // Channels run from 1 to DSi2.Channels (4), and the strip row is ch - 1.
            for (int ch = 1; ch <= DSi2.Channels; ch++)
            {
                // The strip's controls are in the order of DSi2.ChannelSV.
                for (int i = 0; i < strips[ch - 1].Length; i++)
                    InitializeControl(strips[ch - 1][i], true, DSi2.SVID(ch, (DSi2.ChannelSV)(i + 1)));
                // The assignment chains right to left. For ch = 2 it writes "2" into indices 9, 5
                // and 1, which are lblInput2, lblIndicator2 and lblChannel2.
                channelLabels[ch - 1].Text = channelLabels[ch + 3].Text = channelLabels[ch + 7].Text = ch.ToString();
            }
            // Each link has a button and an LED bound to the same SV id (Link12 is 11), so both
            // controls are driven by one value that DSi2 stores in presets.
            InitializeControl(btnLink12, true, DSi2.Link12);
            InitializeControl(ilLink12, true, DSi2.Link12);
            // The same pairing for link 2+3, id 12.
            InitializeControl(btnLink23, true, DSi2.Link23);
            InitializeControl(ilLink23, true, DSi2.Link23);
            // The same pairing for link 3+4, id 13.
            InitializeControl(btnLink34, true, DSi2.Link34);
            InitializeControl(ilLink34, true, DSi2.Link34);
            // Ids 1 to 3 are the AES67 readings, which DSi2 adds as meters that are kept out of
            // presets.
            InitializeControl(ledLocked, true, DSi2.Locked);
            InitializeControl(ledPrimaryStatus, true, DSi2.PrimaryStatus);
            InitializeControl(ledSecondaryStatus, true, DSi2.SecondaryStatus);
            // Both bridge SVs share one handler. It refreshes both labels no matter which SV
            // fired, so no sender check is needed. Each subscription is removed in Dispose using
            // the same ids.
            dsi.NodeManager.StateVariables[DSi2.Bridge12Mode].SvChanged += BridgeSVChanged;
            // Bridge34Mode is id 22. Until Dispose removes this handler, the SV holds a reference
            // to this form through it.
            dsi.NodeManager.StateVariables[DSi2.Bridge34Mode].SvChanged += BridgeSVChanged;
            // Sets the labels once from the current SV values, since the handler only reacts to
            // later changes.
            ShowBridges();
        }

        /// <summary>"CH2: BRIDGED" / "CH4: BRIDGED" show while channels 1+2 / 3+4 run bridged.</summary>
        private void ShowBridges()
        {
            // Bridge12 is true only when the Bridge12Mode value converts to the byte 1. A value of
            // 0 hides "CH2: BRIDGED".
            lblBridged2.Visible = dsi.Bridge12;
            // The same rule for channels 3+4 through SV 22 and "CH4: BRIDGED".
            lblBridged4.Visible = dsi.Bridge34;
        }

        /// <summary>
        /// Signature of the SvChanged event. The sv argument is not read, because both bridge
        /// labels are recomputed from the node.
        /// </summary>
        private void BridgeSVChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            // Only changes of type Set refresh the labels, and a disposed form's labels are not
            // touched.
            if (type == eSvChangeType.Set && !IsDisposed)
                ShowBridges();
        }

        /// <summary>A mode was entered (online, offline …): the title shows the node's state again.</summary>
        public void Handle(IModeEnteredMessage message)
        {
            // Skipped when there is no node or the form is already disposed. In both cases there
            // is no title to update.
            if (node != null && !IsDisposed)
                CyriTix.BraveRia.SetupTitles(node, this, null, node.Name, 0);
        }

        /// <summary>The speaker tunings button opens the panel of the object it is bound to.</summary>
        private void btnSpkrTuningWizard_Click(object sender, System.EventArgs e) { LaunchBoundObjectPanel(sender); }

        /// <summary>
        /// Releases the bridge subscriptions before the base class disposes the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This mirrors the constructor: the handlers were added only when dsi was set, and
            // they are removed only on a real dispose, not from the finalizer path.
            if (disposing && dsi != null)
            {
                // Removes the Bridge12Mode handler added during binding.
                dsi.NodeManager.StateVariables[DSi2.Bridge12Mode].SvChanged -= BridgeSVChanged;
                // Removes the Bridge34Mode handler added during binding.
                dsi.NodeManager.StateVariables[DSi2.Bridge34Mode].SvChanged -= BridgeSVChanged;
            }
            // Called whether or not any handlers were removed, so the base class always gets its
            // dispose call.
            base.Dispose(disposing);
        }

        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlAES67;
        /// <summary>
        /// Together with ledPrimaryStatus and ledLocked, bound during binding to ids 3, 2 and 1.
        /// Through the meters' unit strings, they read "Not connected"/"connected" and "Off"/"On".
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ledSecondaryStatus;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ledPrimaryStatus;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ledLocked;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSecondaryStatus;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPrimaryStatus;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLocled;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblAES67;
        private TELTANEX.VALRIBEX.GraphicsControls.TeltaNexBitmap lblLogo;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeters;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInputClip;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblINTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputMeters;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeter3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInput3;
        /// <summary>
        /// Input meters show RMS and peak readings that DSi2 ranges from -40 to 0 with a starting
        /// value of -40. They sit in strip positions 3 and 4.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputRMS3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputPeak3;
        /// <summary>
        /// The input clip LED of channel 3 is bound to SV 305, a 0/1 byte.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilInputClip3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeter4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInput4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputRMS4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputPeak4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilInputClip4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeter2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInput2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputRMS2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputPeak2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilInputClip2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlInputMeter1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInput1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputRMS1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmInputPeak1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilInputClip1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutput;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutputMeters;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblFaultTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblTempTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLimitTEXT1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReadyTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmOutputMeters;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutputClip;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutputMeter3;
        /// <summary>
        /// The fault LED is the last strip position, so it is bound to 100n + 12.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilFault3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblIndicator3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputRMS3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilOutputClip3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputPeak3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilReady3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLimit3;
        /// <summary>
        /// Bound to the Temperature SV, strip position 11, which DSi2 ranges from -150 to 120 with
        /// a start of 25.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilThermal3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutputMeter4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilFault4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblIndicator4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputRMS4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilOutputClip4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputPeak4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilReady4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLimit4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilThermal4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutputMeter2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilFault2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblIndicator2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputRMS2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilOutputClip2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputPeak2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilReady2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLimit2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilThermal2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlOutputMeter1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilFault1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblIndicator1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputRMS1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilOutputClip1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmOutputPeak1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilReady1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLimit1;
        /// <summary>
        /// Channel 1's thermal LED, bound to SV 111.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilThermal1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlFaders;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLink34Text;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLink23Text;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLink12Text;
        /// <summary>
        /// Together with ilLink34, bound to Link34 (id 13), whose unit strings are "No Link" and
        /// "Link Ch 3+4".
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLink34;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLink23;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnLink12;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLink34;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLink23;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilLink12;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLevelTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlAttenuator4;
        /// <summary>
        /// Strip position 1 of channel 4, bound to Level SV 401, which DSi2 ranges from -80 to 0
        /// dB.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChannel4;
        /// <summary>
        /// Bound to Mute SV 402, a 0/1 byte kept in presets.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMute4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlAttenuator3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChannel3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMute3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlAttenuator2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChannel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMute2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlAttenuator1;
        /// <summary>
        /// Channel 1's fader, bound to SV 101.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChannel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMute1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputLevel;
        private System.Windows.Forms.Button btnCollapse;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlNormal;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabelSpeakerTuning;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlPresetSection;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton teltaNexOnOffLabelsButton;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnSpkrTuning;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnAmpInfo;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnSigGen;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPresetSelect;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnPresetStore;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnPresetRecall;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlChannel1PI;
        private CyriTix.AlberoProgIcon piAmp1;
        private CyriTix.AlberoProgIcon piTuningName1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanOut1;
        private CyriTix.AlberoProgIcon piXOver1;
        private CyriTix.AlberoProgIcon piOutEQ1;
        private CyriTix.AlberoProgIcon piInEQ1;
        private CyriTix.AlberoProgIcon piOutDelay1;
        private CyriTix.AlberoProgIcon piInDelay1;
        private CyriTix.AlberoProgIcon piInput1;
        private CyriTix.AlberoProgIcon piLimit1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanIn1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlChannel2PI;
        private CyriTix.AlberoProgIcon piAmp2;
        private CyriTix.AlberoProgIcon piTuningName2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanOut2;
        private CyriTix.AlberoProgIcon piXOver2;
        private CyriTix.AlberoProgIcon piOutEQ2;
        private CyriTix.AlberoProgIcon piInEQ2;
        private CyriTix.AlberoProgIcon piOutDelay2;
        private CyriTix.AlberoProgIcon piInDelay2;
        private CyriTix.AlberoProgIcon piInput2;
        private CyriTix.AlberoProgIcon piLimit2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanIn2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlChannel3PI;
        private CyriTix.AlberoProgIcon piAmp3;
        private CyriTix.AlberoProgIcon piTuningName3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanOut3;
        private CyriTix.AlberoProgIcon piXOver3;
        private CyriTix.AlberoProgIcon piOutEQ3;
        private CyriTix.AlberoProgIcon piInEQ3;
        private CyriTix.AlberoProgIcon piOutDelay3;
        private CyriTix.AlberoProgIcon piInDelay3;
        private CyriTix.AlberoProgIcon piInput3;
        private CyriTix.AlberoProgIcon piLimit3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanIn3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblModeTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutDelayTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblOutEQTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblXOverTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInEQTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInDelayTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblInputTEXT;
        private CyriTix.AlberoProgIcon piModeSelect;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlActiveHelp;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblHelp;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblLimitTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlChannel4PI;
        private CyriTix.AlberoProgIcon piAmp4;
        private CyriTix.AlberoProgIcon piTuningName4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanOut4;
        private CyriTix.AlberoProgIcon piXOver4;
        private CyriTix.AlberoProgIcon piOutEQ4;
        private CyriTix.AlberoProgIcon piInEQ4;
        private CyriTix.AlberoProgIcon piOutDelay4;
        private CyriTix.AlberoProgIcon piInDelay4;
        private CyriTix.AlberoProgIcon piInput4;
        private CyriTix.AlberoProgIcon piLimit4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblChanIn4;
        /// <summary>
        /// Its visibility is set only by ShowBridges, following Bridge12Mode.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblBridged2;
        /// <summary>
        /// Its visibility is set only by ShowBridges, following Bridge34Mode.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblBridged4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2 gmGRC1;
    }
}
