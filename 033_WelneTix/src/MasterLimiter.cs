/*
 * Binds the output limiter settings (enable, control mode, peak and RMS threshold and release,
 * thermal voltage and transducer attack) to state variables of one or more device nodes, and
 * changes which controls are shown to match the limiter's control mode. The channel-number
 * constructor binds each control to a single channel's objects through InitSVIDs(int). The
 * node-channel-list constructor builds one state-variable slot per matched output and attaches the
 * controls to every node. OnLoad applies the current mode once and then subscribes ModeChanged to
 * the ControlMode state variables; OnClosed removes those subscriptions. In Auto and Manual modes,
 * cover labels copied from the hidden lblRMSAttack template are laid over some spinners.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Foundation;



namespace WelneTix
{
    public partial class MasterLimiter : CrownMasterControlForm
    {
        // State Variable objects
        protected TELTANEX.VALRIBEX.Storage.Object obj = null;
        /// <summary>
        /// The four cover labels are created here but join pnlBackground only when SetupAutoLabel
        /// or SetupManualLabel first configures them; until then, setting their Visible has no
        /// effect on screen.
        /// </summary>
        private TeltaNexLabel peakReleaseCover = new TeltaNexLabel();
        private TeltaNexLabel rmsReleaseCover = new TeltaNexLabel();
        private TeltaNexLabel peakThresholdCover = new TeltaNexLabel();
        /// <summary>
        /// thermalConstantCover is only ever configured by SetupManualLabel, over
        /// spTransducerAttack; Auto and Advanced modes just hide it.
        /// </summary>
        private TeltaNexLabel thermalConstantCover = new TeltaNexLabel();
        /// <summary>
        /// Both points are captured in OnLoad from the designer layout. ModeChanged moves
        /// lblLevelMax to ptEnable in Manual mode and back to ptLevelMaxLabel in Auto or Advanced
        /// mode.
        /// </summary>
        private Point ptLevelMaxLabel;
        private Point ptEnable;

        /// <summary>
        /// Shared by both binding constructors: it builds the designer controls first, so they
        /// exist before any binding, and then sets titleText.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            titleText = "Output Limiters";
        }


        #region Constructors

        /// <summary>
        /// Builds the controls only; it binds no state variables and leaves titleText unset.
        /// </summary>
        public MasterLimiter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binding is skipped when the base constructor leaves firstValidNode null, so the controls
        /// then stay unbound.
        /// </summary>
        public MasterLimiter(List<PanelNode> nodes, int channel)
            : base(nodes, channel)
        {
            Initialize();

            if (firstValidNode != null)
            {
                InitSVIDs(channel);
            }

            // lblRMSAttack is never shown. It acts as the template whose image, colour and size,
            // and in Auto mode also its text, are copied onto the cover labels.
            lblRMSAttack.ConvertToCustomAction = ControlConvertCustom.Invisible;
            lblRMSAttack.Visible = false;
        }

        /// <summary>
        /// Used when the panel spans a list of node channels; InitSVIDs(nodes) attaches each
        /// control to the matching state variable of every listed output.
        /// </summary>
        public MasterLimiter(List<PanelNodeChannel> nodes)
            : base(nodes)
        {
            Initialize();

            if (firstValidNode != null)
            {
                InitSVIDs(nodes);
            }

            lblRMSAttack.ConvertToCustomAction = ControlConvertCustom.Invisible;
            lblRMSAttack.Visible = false;

        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // These positions must be recorded before ModeChanged runs, because Manual mode moves
            // lblLevelMax.
            ptLevelMaxLabel = lblLevelMax.Location;
            ptEnable = btnEnable.Location;

            // The handlers are registered only after this call, so this direct call applies the
            // mode the control already holds. If rbLimiterMode.SV is null, ModeChanged does
            // nothing.
            ModeChanged(null, this.rbLimiterMode.SV, eSvChangeType.SvValue);
            InitializeChangeHandlers();
        }


        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Removes the SvChanged subscriptions made in OnLoad, so the node state variables no
            // longer call ModeChanged on this closed form.
            UnInitializeChangeHandlers();
        }

        /// <summary>
        /// Subscriptions go only to the limiter suites of firstValidNode. With a channel list,
        /// suite 0 is used if channel 1 is present and suite 1 if channel 2 is present; without a
        /// list, suite selChannel - 1 is used, so selChannel 2 gives suite 1.
        /// </summary>
        private void InitializeChangeHandlers()
        {
            if (firstValidNode != null && firstValidNode is WelneTixBase)
            {
                if (ChannelNodeList != null)
                {
                    // The same tests are repeated in UnInitializeChangeHandlers, and they must
                    // give the same results at close as at load for every += to be matched by a
                    // -=.
                    if (BraveRiaMasters.CheckForChannel(ChannelNodeList, 1))
                    {
                        (((WelneTixBase)firstValidNode).ObjLimiterSuite[0]).StateVariables[(UInt16)USP4Limiters.ControlMode].SvChanged += ModeChanged;
                    }

                    if (BraveRiaMasters.CheckForChannel(ChannelNodeList, 2))
                    {
                        (((WelneTixBase)firstValidNode).ObjLimiterSuite[1]).StateVariables[(UInt16)USP4Limiters.ControlMode].SvChanged += ModeChanged;
                    }

                }
                else
                {
                    (((WelneTixBase)firstValidNode).ObjLimiterSuite[selChannel - 1]).StateVariables[(UInt16)USP4Limiters.ControlMode].SvChanged += ModeChanged;
                }
            }
        }

        /// <summary>
        /// Mirrors InitializeChangeHandlers condition for condition, removing ModeChanged from the
        /// same ControlMode state variables.
        /// </summary>
        private void UnInitializeChangeHandlers()
        {
            if (firstValidNode != null && firstValidNode is WelneTixBase)
            {
                if (ChannelNodeList != null)
                {
                    if (BraveRiaMasters.CheckForChannel(ChannelNodeList, 1))
                    {
                        (((WelneTixBase)firstValidNode).ObjLimiterSuite[0]).StateVariables[(UInt16)USP4Limiters.ControlMode].SvChanged -= ModeChanged;
                    }

                    if (BraveRiaMasters.CheckForChannel(ChannelNodeList, 2))
                    {
                        (((WelneTixBase)firstValidNode).ObjLimiterSuite[1]).StateVariables[(UInt16)USP4Limiters.ControlMode].SvChanged -= ModeChanged;
                    }

                }
                else
                {
                    (((WelneTixBase)firstValidNode).ObjLimiterSuite[selChannel - 1]).StateVariables[(UInt16)USP4Limiters.ControlMode].SvChanged -= ModeChanged;
                }
            }
        }

        /// <summary>
        /// Each object is taken at index selChannel - 1 of its array. obj is reused as a scratch
        /// reference and ends up holding the thermal limiter object.
        /// </summary>
        private void InitSVIDs(int channel)
        {
            if (firstValidNode != null && firstValidNode is WelneTixBase)
            {
                //Single
                this.obj = (((WelneTixBase)firstValidNode).ObjLimiterSuite[selChannel - 1]);
                // Each InitializeControl call pairs one control with one state-variable index on
                // the object currently held in obj.
                base.InitializeControl(btnEnable, this.obj, (ushort)USP4Limiters.Enable);
                base.InitializeControl(rbLimiterMode, this.obj, (ushort)USP4Limiters.ControlMode);

                //Peak
                this.obj = ((WelneTixBase)firstValidNode).ObjPeakLimiter[selChannel - 1];
                base.InitializeControl(spPeakThreshold, this.obj, (ushort)USP4PeakLimiter.Threshold);
                base.InitializeControl(spPeakRelease, this.obj, (ushort)USP4PeakLimiter.ReleaseTime);

                //RMS
                this.obj = ((WelneTixBase)firstValidNode).ObjRMSLimiter[selChannel - 1];
                base.InitializeControl(spRMSThreshold, this.obj, (ushort)USP4RMSLimiter.Threshold);
                base.InitializeControl(spRMSRelease, this.obj, (ushort)USP4RMSLimiter.ReleaseTime);

                //Thermal
                this.obj = ((WelneTixBase)firstValidNode).ObjSpeakerThermalLimiter[selChannel - 1];
                base.InitializeControl(spVoltage, this.obj, (ushort)USP4SpeakerThermalLimiter.ThermalOutputVoltage);
                base.InitializeControl(spTransducerAttack, this.obj, (ushort)USP4SpeakerThermalLimiter.TransducerAttackTime);
            }

            // This runs even when firstValidNode is not a WelneTixBase and no control was
            // initialized above.
            AttachNodeSVsToControls();
        }

        /// <summary>
        /// Slot k of all eight arrays refers to the same output, so each control receives its
        /// values in the same channel order.
        /// </summary>
        private void InitSVIDs(List<PanelNodeChannel> nodes)
        {
            // channelCount must be at least the number of channels named below, because each match
            // fills the next slot.
            ushort channelCount = BraveRia.GetChannelCount(nodes);
            StateVariableItem[] enableSVItems = new StateVariableItem[channelCount];
            StateVariableItem[] rmsAttackSVItems = new StateVariableItem[channelCount];
            StateVariableItem[] peakThresholdSVItems = new StateVariableItem[channelCount];
            StateVariableItem[] peakReleaseSVItems = new StateVariableItem[channelCount];
            StateVariableItem[] rmsThresholdSVItems = new StateVariableItem[channelCount];
            StateVariableItem[] rmsReleaseSVItems = new StateVariableItem[channelCount];
            StateVariableItem[] thermalConstantSVItems = new StateVariableItem[channelCount];
            StateVariableItem[] outputVoltageSVItems = new StateVariableItem[channelCount];
            // This is the next free slot. It advances only on the four matched names; other
            // channel names leave it unchanged.
            ushort svItemArrayIndex = 0;

            //Go through each node.
            for (int nodeIndex = 0; nodeIndex < nodes.Count; nodeIndex++)
            {
                // Example: node A has Output1 and Output2 and node B has "Output 1". Slots 0 and 1
                // then come from A's index-0 and index-1 objects, and slot 2 from B's index-0
                // objects.
                for (int i = 0; i < nodes[nodeIndex].Channels.Count; i++) //Look at each each channel for the node and build its status.
                {
                    switch (nodes[nodeIndex].Channels[i].Name)
                    {
                        case "Output1":
                        case "Output 1":
                            {
                                if (nodes[nodeIndex].GetNode() is WelneTixBase)
                                {
                                    //Single
                                    this.obj = (((WelneTixBase)nodes[nodeIndex].GetNode()).ObjLimiterSuite[0]);
                                    enableSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4Limiters.Enable, (ushort)0);
                                    // rmsAttackSVItems carries the ControlMode state variable and
                                    // is attached to rbLimiterMode below.
                                    rmsAttackSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4Limiters.ControlMode, (ushort)0);

                                    //Peak
                                    this.obj = ((WelneTixBase)nodes[nodeIndex].GetNode()).ObjPeakLimiter[0];
                                    peakThresholdSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4PeakLimiter.Threshold, (ushort)0);
                                    peakReleaseSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4PeakLimiter.ReleaseTime, (ushort)0);

                                    //RMS
                                    this.obj = ((WelneTixBase)nodes[nodeIndex].GetNode()).ObjRMSLimiter[0];
                                    rmsThresholdSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4RMSLimiter.Threshold, (ushort)0);
                                    rmsReleaseSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4RMSLimiter.ReleaseTime, (ushort)0);

                                    //Thermal
                                    this.obj = ((WelneTixBase)nodes[nodeIndex].GetNode()).ObjSpeakerThermalLimiter[0];
                                    // thermalConstantSVItems carries ThermalOutputVoltage and
                                    // feeds spVoltage; outputVoltageSVItems carries
                                    // TransducerAttackTime and feeds spTransducerAttack.
                                    thermalConstantSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4SpeakerThermalLimiter.ThermalOutputVoltage, (ushort)0);
                                    outputVoltageSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4SpeakerThermalLimiter.TransducerAttackTime, (ushort)0);
                                }
                                // The slot index advances even when the node is not a
                                // WelneTixBase, so that slot stays null while slots for later
                                // channels keep their positions.
                                svItemArrayIndex++;
                                break;
                            }
                        case "Output2":
                        case "Output 2":
                            {
                                if (nodes[nodeIndex].GetNode() is WelneTixBase)
                                {
                                    //Single
                                    this.obj = (((WelneTixBase)nodes[nodeIndex].GetNode()).ObjLimiterSuite[1]);
                                    enableSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4Limiters.Enable, (ushort)0);
                                    rmsAttackSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4Limiters.ControlMode, (ushort)0);

                                    //Peak
                                    this.obj = ((WelneTixBase)nodes[nodeIndex].GetNode()).ObjPeakLimiter[1];
                                    peakThresholdSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4PeakLimiter.Threshold, (ushort)0);
                                    peakReleaseSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4PeakLimiter.ReleaseTime, (ushort)0);

                                    //RMS
                                    this.obj = ((WelneTixBase)nodes[nodeIndex].GetNode()).ObjRMSLimiter[1];
                                    rmsThresholdSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4RMSLimiter.Threshold, (ushort)0);
                                    rmsReleaseSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4RMSLimiter.ReleaseTime, (ushort)0);

                                    //Thermal
                                    this.obj = ((WelneTixBase)nodes[nodeIndex].GetNode()).ObjSpeakerThermalLimiter[1];
                                    thermalConstantSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4SpeakerThermalLimiter.ThermalOutputVoltage, (ushort)0);
                                    outputVoltageSVItems[svItemArrayIndex] = new StateVariableItem(this.obj, (ushort)USP4SpeakerThermalLimiter.TransducerAttackTime, (ushort)0);
                                }

                                // As for Output1, the slot advances even without a WelneTixBase
                                // node, so slots keep their channel order.
                                svItemArrayIndex++;
                                break;
                            }
                    }
                }
            }

            // Assign the state variables to the controls for display.
            base.AttachToAllNodes(btnEnable, nodes, enableSVItems);
            // Each array's name is paired with the control that shows its state variable; for
            // example, the ControlMode items drive the mode radio buttons.
            base.AttachToAllNodes(rbLimiterMode, nodes, rmsAttackSVItems);
            base.AttachToAllNodes(spPeakThreshold, nodes, peakThresholdSVItems);
            base.AttachToAllNodes(spPeakRelease, nodes, peakReleaseSVItems);
            base.AttachToAllNodes(spRMSThreshold, nodes, rmsThresholdSVItems);
            base.AttachToAllNodes(spRMSRelease, nodes, rmsReleaseSVItems);
            base.AttachToAllNodes(spVoltage, nodes, thermalConstantSVItems);
            base.AttachToAllNodes(spTransducerAttack, nodes, outputVoltageSVItems);
        }
        #endregion
        #region Event Handlers

        // Limiter mode change handler
        private void ModeChanged(object Sender, StateVariable sv, eSvChangeType type)
        {
            // Only value changes of a non-null state variable are handled. A parameter value other
            // than Auto, Advanced or Manual changes only the three visibility lines below.
            if ((sv != null) && (type == eSvChangeType.SvValue))
            {
                // Check which mode is selected and change the visibility of the items
                lblManualMode.Visible = (sv.ParameterValue == "Manual");
                // In Manual mode the mode selector and enable button are hidden and lblManualMode
                // is shown in their place.
                rbLimiterMode.Visible = !(sv.ParameterValue == "Manual");
                btnEnable.Visible = !(sv.ParameterValue == "Manual");
                // In Auto mode the peak release, RMS release and peak threshold spinners are
                // replaced by cover labels, while the RMS threshold and thermal voltage spinners
                // stay editable.
                if (sv.ParameterValue == "Auto")
                {
                    //Setup Peak Settings
                    SetupAutoLabel(peakReleaseCover, spPeakRelease);
                    SetupAutoLabel(rmsReleaseCover, spRMSRelease);
                    SetupAutoLabel(peakThresholdCover, spPeakThreshold);
                    // This undoes Manual mode's cover over spTransducerAttack when the mode
                    // switches straight from Manual to Auto.
                    thermalConstantCover.Visible = false;

                    spTransducerAttack.Visible = true;
                    lblLevelMax.Location = ptLevelMaxLabel;
                }
                else if (sv.ParameterValue == "Advanced")
                {
                    // Advanced mode hides every cover and shows every spinner, which undoes both
                    // Auto and Manual layouts.
                    peakReleaseCover.Visible = false;
                    spPeakRelease.Visible = true;
                    rmsReleaseCover.Visible = false;
                    spRMSRelease.Visible = true;
                    peakThresholdCover.Visible = false;
                    spPeakThreshold.Visible = true;

                    thermalConstantCover.Visible = false;
                    spTransducerAttack.Visible = true;
                    lblLevelMax.Location = ptLevelMaxLabel;
                    
                }
                else if (sv.ParameterValue == "Manual")
                {
                    // This places lblManualMode near the mode radio buttons (81, 186), which are
                    // hidden in Manual mode.
                    lblManualMode.Location = new Point(56, 187);
                    SetupManualLabel(peakReleaseCover, spPeakRelease);
                    SetupManualLabel(rmsReleaseCover, spRMSRelease);
                    SetupManualLabel(thermalConstantCover, spTransducerAttack);
                    peakThresholdCover.Visible = false;
                    spPeakThreshold.Visible = true;
                    // lblLevelMax takes the place of the hidden btnEnable; Auto and Advanced mode
                    // restore its recorded position.
                    lblLevelMax.Location = ptEnable;
                }
            }
        }

        /// <summary>
        /// The label is configured only when its text is not "Auto". The first Auto call sets it
        /// up, and later Auto calls just swap visibility. After a Manual call has set the text to
        /// "Manual", the next Auto call configures it again.
        /// </summary>
        private void SetupAutoLabel(TeltaNexLabel lbl, TeltaNexSpinner spnr)
        {
            // The guard compares against the literal "Auto" while the text is copied from
            // lblRMSAttack, so the two must match or setup repeats on every call.
            if (lbl.Text != "Auto")
            {
                lbl.BackgroundImage = lblRMSAttack.BackgroundImage;
                lbl.Text = lblRMSAttack.Text;
                lbl.ForeColor = lblRMSAttack.ForeColor;
                lbl.Size = lblRMSAttack.Size;
                // The template is 70x20 and each spinner 68x18, so a cover placed at the spinner's
                // location fully hides it.
                lbl.Location = spnr.Location;
                pnlBackground.Controls.Add(lbl);
            }
            spnr.Visible = false;
            lbl.Visible = true;

        }

        /// <summary>
        /// Works like SetupAutoLabel but writes the fixed text "Manual". It reconfigures a cover
        /// last set up for Auto, and skips setup when the cover already reads "Manual".
        /// </summary>
        private void SetupManualLabel(TeltaNexLabel lbl, TeltaNexSpinner spnr)
        {
            if (lbl.Text != "Manual")
            {
                lbl.BackgroundImage = lblRMSAttack.BackgroundImage;
                lbl.Text = "Manual";
                lbl.ForeColor = lblRMSAttack.ForeColor;
                lbl.Size = lblRMSAttack.Size;
                lbl.Location = spnr.Location;
                pnlBackground.Controls.Add(lbl);
            }
            spnr.Visible = false;
            lbl.Visible = true;
        }
        #endregion
    }
}
