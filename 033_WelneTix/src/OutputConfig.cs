/*
 * Builds a configuration form that binds on-screen controls for two analog outputs and a transmit
 * block to state variables of the node passed in, and shows or hides slots 5 to 8 by sample rate.
 * The node constructor lays out the controls, keeps the node as usp4Node, binds each control to an
 * object and state ID through InitSVIDs, then runs the sample-rate handler once so visibility is
 * right from the start. InitializeChangeHandlers and UnInitializeChangeHandlers add and remove
 * that handler on the AESOutSampleRate state variable. InitSVIDs relies on the inherited obj
 * field, reassigning it before each group of bindings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;
using Foundation;
using CyriTix;
using CrownCommon;
using TELTANEX;
using CrownBenelux;


namespace WelneTix
{
	/// <summary>
	/// Panel that pairs designer-built controls with state-variable bindings made at run time.
	/// </summary>
	public class OutputConfig : CrownBLXControlForm
	{
		/// <summary>
		/// Set only by the node constructor, so it stays null on the parameterless path; InitSVIDs,
		/// both handler-registration overrides and SampleRate_SvChanged all dereference it.
		/// </summary>
		WelneTixBase usp4Node = null;
		#region initialization
		public OutputConfig(TELTANEX.VALRIBEX.Storage.Node node)
            : base(node)
        {
            InitializeComponent();
            // Assigned after InitializeComponent so the designer layout cannot overwrite the
            // title.
            this.titleText = "Output Configuration";
            // If the node is not a WelneTixBase, this gives null, and InitSVIDs and the
            // change-handler methods then throw on first use.
            usp4Node = node as WelneTixBase;
            // Binding must happen after InitializeComponent, because the controls it binds are
            // created there.
            InitSVIDs();
            // The handler ignores sender and sv, so nulls are acceptable here; passing Discrete
            // makes it apply the current rate at once instead of waiting for the first change
            // event.
            SampleRate_SvChanged(null, null, Foundation.eSvChangeType.Discrete);
        }

        /// <summary>
        /// Builds the layout only, with no node, no bindings and no sample-rate handling.
        /// </summary>
        public OutputConfig()
        {
            InitializeComponent();
        }

        public override void InitializeChangeHandlers()
        {
            // A null general object skips the subscription, so slot visibility then stays as set
            // by the constructor call.
            CrownBaseObj o = usp4Node.ObjCobraNetGeneral; ;

            if (o != null)
                o.StateVariables[(ushort)CNetObj.CNetConfigGeneralStateID.AESOutSampleRate].SvChanged +=
                        new SvChangeHandler(SampleRate_SvChanged);

            // Base registration runs after the form's own subscription.
            base.InitializeChangeHandlers();
        }
        public override void UnInitializeChangeHandlers()
        {
            CrownBaseObj o = usp4Node.ObjCobraNetGeneral;

            if (o != null)
                o.StateVariables[(ushort)CNetObj.CNetConfigGeneralStateID.AESOutSampleRate].SvChanged -=
                            new SvChangeHandler(SampleRate_SvChanged);

            base.UnInitializeChangeHandlers();
        }


		private void InitSVIDs()
		{
            // InitializeControl binds to whatever obj holds at the call, so each block's bindings
            // must follow the obj assignment above them; channel 1 uses index 0 and channel 2 uses
            // index 1.
            obj = usp4Node.ObjAnalogOutputs[0];

			InitializeControl(rbAnalogOutputSource1, obj, (ushort)OutputObj.OutputStateID.RouterOutput);
			InitializeControl(slFader1, obj, (ushort)OutputObj.OutputStateID.AttenLevel);
			InitializeControl(gmRMS1, obj, (ushort)OutputObj.OutputStateID.AnalogOutLevel);
			InitializeControl(gmPeak1, obj, (ushort)OutputObj.OutputStateID.AnalogOutPeak);
			InitializeControl(ilClip1, obj, (ushort)OutputObj.OutputStateID.AnalogOutClip);
			InitializeControl(btnMute1, obj, (ushort)OutputObj.OutputStateID.Mute);
			InitializeControl(btnPolarity1, obj, (ushort)OutputObj.OutputStateID.PhaseReverse);

            obj = usp4Node.ObjAnalogOutputs[1];

			InitializeControl(rbAnalogOutputSource2, obj, (ushort)OutputObj.OutputStateID.RouterOutput);
			InitializeControl(slFader2, obj, (ushort)OutputObj.OutputStateID.AttenLevel);
			InitializeControl(gmRMS2, obj, (ushort)OutputObj.OutputStateID.AnalogOutLevel);
			InitializeControl(gmPeak2, obj, (ushort)OutputObj.OutputStateID.AnalogOutPeak);
			InitializeControl(ilClip2, obj, (ushort)OutputObj.OutputStateID.AnalogOutClip);
			InitializeControl(btnMute2, obj, (ushort)OutputObj.OutputStateID.Mute);
			InitializeControl(btnPolarity2, obj, (ushort)OutputObj.OutputStateID.PhaseReverse);

            // The transmit object serves both the bundle and receiver-count controls and the eight
            // slot combo boxes below.
            obj = usp4Node.ObjCobraNetTransmit;

            InitializeControl(spCNetBundle, obj, (ushort)GeneralObj.GeneralStateID.ENBundle);
            InitializeControl(lblRxCount, obj, (ushort)GeneralObj.GeneralStateID.NumOpenReceivers);
            // Slot combo boxes map one to one onto CNet1 through CNet8.
            InitializeControl(cbCNetSlot1, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet1);
            InitializeControl(cbCNetSlot2, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet2);
            InitializeControl(cbCNetSlot3, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet3);
            InitializeControl(cbCNetSlot4, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet4);
            InitializeControl(cbCNetSlot5, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet5);
            InitializeControl(cbCNetSlot6, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet6);
            InitializeControl(cbCNetSlot7, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet7);
            InitializeControl(cbCNetSlot8, obj, (ushort)CNetTransmitObj.CNetTransStateID.CNet8);

			// Replaces the designer's SVMax of "20", so both faders cover -60 to 0 instead of -60
			// to 20.
			string max = "0";
            slFader1.SVMax = max;
            slFader2.SVMax = max;

			// Matches the designer value, but is set again here beside the maximum so both limits
			// are assigned together after binding.
			string min = "-60";
            slFader1.SVMin = min;
            slFader2.SVMin = min;
		}

        void SampleRate_SvChanged(object Sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, Foundation.eSvChangeType type)
        {
            // Only discrete changes update visibility; every other change type leaves the controls
            // untouched.
            if (type == Foundation.eSvChangeType.Discrete)
            {
                // For example, RATE_48 gives true and shows slots 5 to 8 with their labels, while
                // any other rate hides all eight of those controls together.
                bool visible = (usp4Node.SampleRate == SampleRates.RATE_48);

                // Slots 1 to 4 are never hidden, so they stay visible at every rate.
                cbCNetSlot5.Visible = visible;
                cbCNetSlot6.Visible = visible;
                cbCNetSlot7.Visible = visible;
                cbCNetSlot8.Visible = visible;

                lblSlotTEXT5.Visible = visible;
                lblSlotTEXT6.Visible = visible;
                lblSlotTEXT7.Visible = visible;
                lblSlotTEXT8.Visible = visible;
            }
        }
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; controls in Controls are left to the
			// base Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Always called, even when disposing is false, so the base can release its own
			// resources.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputConfig));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem1 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem2 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem3 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem4 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem5 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem6 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem7 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem8 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem9 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem10 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem11 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem12 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem13 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem14 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem15 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem16 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg1 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg2 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg3 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg4 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem1 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem2 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem3 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem4 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem5 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            TELTANEX.VALRIBEX.Controls.DiscreteItem discreteItem6 = new TELTANEX.VALRIBEX.Controls.DiscreteItem();
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblSlotTEXT8 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSlotTEXT7 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSlotTEXT6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSlotTEXT5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.cbCNetSlot5 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.cbCNetSlot7 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.cbCNetSlot6 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.cbCNetSlot8 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.teltaNexLabel16 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPeakVoltage = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblRxCount = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblBundle = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblReceiverCount = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSourceSelect = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSlotTEXT4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSlotTEXT3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSlotTEXT2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSlotTEXT1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spCNetBundle = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.cbCNetSlot1 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.cbCNetSlot3 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.cbCNetSlot2 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.cbCNetSlot4 = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            this.teltaNexPanel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.tmInputLevel = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.teltaNexTickMarker2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.btnMute1 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnPolarity2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnPolarity1 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.slFader1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.btnMute2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblClipTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPolarity1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.slFader2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.teltaNexLabel6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexTickMarker1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.teltaNexLabel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmRMS1 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.ilClip1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.lblFaderGroove2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmPeak1 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.teltaNexLabel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmRMS2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.gmPeak2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.ilClip2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.rbAnalogOutputSource2 = new TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns();
            this.rbAnalogOutputSource1 = new TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns();
            this.teltaNexLabel5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPeakVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRxCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBundle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReceiverCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSourceSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCNetBundle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel2)).BeginInit();
            this.teltaNexPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tmInputLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMute1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPolarity2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPolarity1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slFader1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMute2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPolarity1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slFader2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmRMS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilClip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFaderGroove2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmPeak1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmRMS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmPeak2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilClip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAnalogOutputSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAnalogOutputSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(463, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // pnlChSelector
            // 
            this.pnlChSelector.Size = new System.Drawing.Size(463, 23);
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.pnlBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.BackgroundImage")));
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = true;
            this.pnlBackground.Controls.Add(this.lblSlotTEXT8);
            this.pnlBackground.Controls.Add(this.lblSlotTEXT7);
            this.pnlBackground.Controls.Add(this.lblSlotTEXT6);
            this.pnlBackground.Controls.Add(this.lblSlotTEXT5);
            this.pnlBackground.Controls.Add(this.cbCNetSlot5);
            this.pnlBackground.Controls.Add(this.cbCNetSlot7);
            this.pnlBackground.Controls.Add(this.cbCNetSlot6);
            this.pnlBackground.Controls.Add(this.cbCNetSlot8);
            this.pnlBackground.Controls.Add(this.teltaNexLabel16);
            this.pnlBackground.Controls.Add(this.lblPeakVoltage);
            this.pnlBackground.Controls.Add(this.lblRxCount);
            this.pnlBackground.Controls.Add(this.lblBundle);
            this.pnlBackground.Controls.Add(this.lblReceiverCount);
            this.pnlBackground.Controls.Add(this.lblSourceSelect);
            this.pnlBackground.Controls.Add(this.lblSlotTEXT4);
            this.pnlBackground.Controls.Add(this.lblSlotTEXT3);
            this.pnlBackground.Controls.Add(this.lblSlotTEXT2);
            this.pnlBackground.Controls.Add(this.lblSlotTEXT1);
            this.pnlBackground.Controls.Add(this.spCNetBundle);
            this.pnlBackground.Controls.Add(this.cbCNetSlot1);
            this.pnlBackground.Controls.Add(this.cbCNetSlot3);
            this.pnlBackground.Controls.Add(this.cbCNetSlot2);
            this.pnlBackground.Controls.Add(this.cbCNetSlot4);
            this.pnlBackground.Controls.Add(this.teltaNexPanel2);
            this.pnlBackground.Controls.Add(this.rbAnalogOutputSource2);
            this.pnlBackground.Controls.Add(this.rbAnalogOutputSource1);
            this.pnlBackground.Controls.Add(this.teltaNexLabel5);
            this.pnlBackground.Controls.Add(this.teltaNexLabel2);
            this.pnlBackground.Controls.Add(this.teltaNexLabel1);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.UseAssemblyDelegate;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlBackground.Location = new System.Drawing.Point(0, 46);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(463, 343);
            this.pnlBackground.TabIndex = 0;
            // 
            // lblSlotTEXT8
            // 
            this.lblSlotTEXT8.AllowWritableDragDrop = true;
            this.lblSlotTEXT8.DrawControlHalo = false;
            this.lblSlotTEXT8.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT8.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT8.Location = new System.Drawing.Point(413, 247);
            this.lblSlotTEXT8.ManualOverrideAlert = false;
            this.lblSlotTEXT8.Name = "lblSlotTEXT8";
            this.lblSlotTEXT8.Size = new System.Drawing.Size(37, 5);
            this.lblSlotTEXT8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT8.TabIndex = 194;
            this.lblSlotTEXT8.TabStop = false;
            this.lblSlotTEXT8.Text = "SLOT 8";
            this.lblSlotTEXT8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT8.ToolTipText = null;
            // 
            // lblSlotTEXT7
            // 
            this.lblSlotTEXT7.AllowWritableDragDrop = true;
            this.lblSlotTEXT7.DrawControlHalo = false;
            this.lblSlotTEXT7.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT7.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT7.Location = new System.Drawing.Point(413, 226);
            this.lblSlotTEXT7.ManualOverrideAlert = false;
            this.lblSlotTEXT7.Name = "lblSlotTEXT7";
            this.lblSlotTEXT7.Size = new System.Drawing.Size(37, 5);
            this.lblSlotTEXT7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT7.TabIndex = 192;
            this.lblSlotTEXT7.TabStop = false;
            this.lblSlotTEXT7.Text = "SLOT 7";
            this.lblSlotTEXT7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT7.ToolTipText = null;
            // 
            // lblSlotTEXT6
            // 
            this.lblSlotTEXT6.AllowWritableDragDrop = true;
            this.lblSlotTEXT6.DrawControlHalo = false;
            this.lblSlotTEXT6.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT6.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT6.Location = new System.Drawing.Point(413, 205);
            this.lblSlotTEXT6.ManualOverrideAlert = false;
            this.lblSlotTEXT6.Name = "lblSlotTEXT6";
            this.lblSlotTEXT6.Size = new System.Drawing.Size(37, 5);
            this.lblSlotTEXT6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT6.TabIndex = 190;
            this.lblSlotTEXT6.TabStop = false;
            this.lblSlotTEXT6.Text = "SLOT 6";
            this.lblSlotTEXT6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT6.ToolTipText = null;
            // 
            // lblSlotTEXT5
            // 
            this.lblSlotTEXT5.AllowWritableDragDrop = true;
            this.lblSlotTEXT5.DrawControlHalo = false;
            this.lblSlotTEXT5.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT5.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT5.Location = new System.Drawing.Point(413, 184);
            this.lblSlotTEXT5.ManualOverrideAlert = false;
            this.lblSlotTEXT5.Name = "lblSlotTEXT5";
            this.lblSlotTEXT5.Size = new System.Drawing.Size(38, 5);
            this.lblSlotTEXT5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT5.TabIndex = 188;
            this.lblSlotTEXT5.TabStop = false;
            this.lblSlotTEXT5.Text = "SLOT 5";
            this.lblSlotTEXT5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT5.ToolTipText = null;
            // 
            // cbCNetSlot5
            // 
            this.cbCNetSlot5.AllowWritableDragDrop = true;
            this.cbCNetSlot5.DrawControlHalo = false;
            this.cbCNetSlot5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot5.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot5.Location = new System.Drawing.Point(271, 177);
            this.cbCNetSlot5.ManualOverrideAlert = false;
            this.cbCNetSlot5.Name = "cbCNetSlot5";
            this.cbCNetSlot5.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot5.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot5.TabIndex = 187;
            this.cbCNetSlot5.ToolTipText = "";
            this.cbCNetSlot5.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // cbCNetSlot7
            // 
            this.cbCNetSlot7.AllowWritableDragDrop = true;
            this.cbCNetSlot7.DrawControlHalo = false;
            this.cbCNetSlot7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot7.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot7.Location = new System.Drawing.Point(271, 219);
            this.cbCNetSlot7.ManualOverrideAlert = false;
            this.cbCNetSlot7.Name = "cbCNetSlot7";
            this.cbCNetSlot7.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot7.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot7.TabIndex = 191;
            this.cbCNetSlot7.ToolTipText = "";
            this.cbCNetSlot7.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // cbCNetSlot6
            // 
            this.cbCNetSlot6.AllowWritableDragDrop = true;
            this.cbCNetSlot6.DrawControlHalo = false;
            this.cbCNetSlot6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot6.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot6.Location = new System.Drawing.Point(271, 198);
            this.cbCNetSlot6.ManualOverrideAlert = false;
            this.cbCNetSlot6.Name = "cbCNetSlot6";
            this.cbCNetSlot6.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot6.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot6.TabIndex = 189;
            this.cbCNetSlot6.ToolTipText = "";
            this.cbCNetSlot6.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // cbCNetSlot8
            // 
            this.cbCNetSlot8.AllowWritableDragDrop = true;
            this.cbCNetSlot8.DrawControlHalo = false;
            this.cbCNetSlot8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot8.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot8.Location = new System.Drawing.Point(271, 240);
            this.cbCNetSlot8.ManualOverrideAlert = false;
            this.cbCNetSlot8.Name = "cbCNetSlot8";
            this.cbCNetSlot8.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot8.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot8.TabIndex = 193;
            this.cbCNetSlot8.ToolTipText = "";
            this.cbCNetSlot8.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // teltaNexLabel16
            // 
            this.teltaNexLabel16.AllowWritableDragDrop = true;
            this.teltaNexLabel16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel16.BackgroundImage")));
            this.teltaNexLabel16.DrawControlHalo = false;
            this.teltaNexLabel16.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel16.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel16.Location = new System.Drawing.Point(381, 305);
            this.teltaNexLabel16.ManualOverrideAlert = false;
            this.teltaNexLabel16.Name = "teltaNexLabel16";
            this.teltaNexLabel16.Size = new System.Drawing.Size(72, 30);
            this.teltaNexLabel16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel16.TabIndex = 186;
            this.teltaNexLabel16.TabStop = false;
            this.teltaNexLabel16.Text = "";
            this.teltaNexLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel16.ToolTipText = null;
            // 
            // lblPeakVoltage
            // 
            this.lblPeakVoltage.AllowWritableDragDrop = true;
            this.lblPeakVoltage.DrawControlHalo = false;
            this.lblPeakVoltage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPeakVoltage.ForeColor = System.Drawing.Color.White;
            this.lblPeakVoltage.Location = new System.Drawing.Point(323, 12);
            this.lblPeakVoltage.ManualOverrideAlert = false;
            this.lblPeakVoltage.Name = "lblPeakVoltage";
            this.lblPeakVoltage.Size = new System.Drawing.Size(64, 12);
            this.lblPeakVoltage.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblPeakVoltage.TabIndex = 172;
            this.lblPeakVoltage.TabStop = false;
            this.lblPeakVoltage.Text = "Foldback";
            this.lblPeakVoltage.ToolTipText = null;
            // 
            // lblRxCount
            // 
            this.lblRxCount.AllowWritableDragDrop = true;
            this.lblRxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblRxCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblRxCount.BackgroundImage")));
            this.lblRxCount.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.lblRxCount.DrawControlHalo = false;
            this.lblRxCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRxCount.Location = new System.Drawing.Point(270, 30);
            this.lblRxCount.ManualOverrideAlert = false;
            this.lblRxCount.Name = "lblRxCount";
            this.lblRxCount.Size = new System.Drawing.Size(50, 18);
            this.lblRxCount.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblRxCount.TabIndex = 173;
            this.lblRxCount.TabStop = false;
            this.lblRxCount.Text = "88";
            this.lblRxCount.ToolTipText = null;
            // 
            // lblBundle
            // 
            this.lblBundle.AllowWritableDragDrop = true;
            this.lblBundle.DrawControlHalo = false;
            this.lblBundle.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblBundle.ForeColor = System.Drawing.Color.White;
            this.lblBundle.Location = new System.Drawing.Point(350, 63);
            this.lblBundle.ManualOverrideAlert = false;
            this.lblBundle.Name = "lblBundle";
            this.lblBundle.Size = new System.Drawing.Size(39, 10);
            this.lblBundle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblBundle.TabIndex = 176;
            this.lblBundle.TabStop = false;
            this.lblBundle.Text = "BUNDLE";
            this.lblBundle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBundle.ToolTipText = null;
            // 
            // lblReceiverCount
            // 
            this.lblReceiverCount.AllowWritableDragDrop = true;
            this.lblReceiverCount.DrawControlHalo = false;
            this.lblReceiverCount.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblReceiverCount.ForeColor = System.Drawing.Color.White;
            this.lblReceiverCount.Location = new System.Drawing.Point(322, 36);
            this.lblReceiverCount.ManualOverrideAlert = false;
            this.lblReceiverCount.Name = "lblReceiverCount";
            this.lblReceiverCount.Size = new System.Drawing.Size(80, 5);
            this.lblReceiverCount.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReceiverCount.TabIndex = 174;
            this.lblReceiverCount.TabStop = false;
            this.lblReceiverCount.Text = "RECEIVER COUNT";
            this.lblReceiverCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReceiverCount.ToolTipText = null;
            // 
            // lblSourceSelect
            // 
            this.lblSourceSelect.AllowWritableDragDrop = true;
            this.lblSourceSelect.DrawControlHalo = false;
            this.lblSourceSelect.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSourceSelect.ForeColor = System.Drawing.Color.White;
            this.lblSourceSelect.Location = new System.Drawing.Point(269, 84);
            this.lblSourceSelect.ManualOverrideAlert = false;
            this.lblSourceSelect.Name = "lblSourceSelect";
            this.lblSourceSelect.Size = new System.Drawing.Size(77, 5);
            this.lblSourceSelect.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSourceSelect.TabIndex = 177;
            this.lblSourceSelect.TabStop = false;
            this.lblSourceSelect.Text = "SOURCE SELECT";
            this.lblSourceSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSourceSelect.ToolTipText = null;
            // 
            // lblSlotTEXT4
            // 
            this.lblSlotTEXT4.AllowWritableDragDrop = true;
            this.lblSlotTEXT4.DrawControlHalo = false;
            this.lblSlotTEXT4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT4.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT4.Location = new System.Drawing.Point(413, 163);
            this.lblSlotTEXT4.ManualOverrideAlert = false;
            this.lblSlotTEXT4.Name = "lblSlotTEXT4";
            this.lblSlotTEXT4.Size = new System.Drawing.Size(37, 5);
            this.lblSlotTEXT4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT4.TabIndex = 185;
            this.lblSlotTEXT4.TabStop = false;
            this.lblSlotTEXT4.Text = "SLOT 4";
            this.lblSlotTEXT4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT4.ToolTipText = null;
            // 
            // lblSlotTEXT3
            // 
            this.lblSlotTEXT3.AllowWritableDragDrop = true;
            this.lblSlotTEXT3.DrawControlHalo = false;
            this.lblSlotTEXT3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT3.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT3.Location = new System.Drawing.Point(413, 142);
            this.lblSlotTEXT3.ManualOverrideAlert = false;
            this.lblSlotTEXT3.Name = "lblSlotTEXT3";
            this.lblSlotTEXT3.Size = new System.Drawing.Size(37, 5);
            this.lblSlotTEXT3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT3.TabIndex = 183;
            this.lblSlotTEXT3.TabStop = false;
            this.lblSlotTEXT3.Text = "SLOT 3";
            this.lblSlotTEXT3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT3.ToolTipText = null;
            // 
            // lblSlotTEXT2
            // 
            this.lblSlotTEXT2.AllowWritableDragDrop = true;
            this.lblSlotTEXT2.DrawControlHalo = false;
            this.lblSlotTEXT2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT2.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT2.Location = new System.Drawing.Point(413, 121);
            this.lblSlotTEXT2.ManualOverrideAlert = false;
            this.lblSlotTEXT2.Name = "lblSlotTEXT2";
            this.lblSlotTEXT2.Size = new System.Drawing.Size(37, 5);
            this.lblSlotTEXT2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT2.TabIndex = 181;
            this.lblSlotTEXT2.TabStop = false;
            this.lblSlotTEXT2.Text = "SLOT 2";
            this.lblSlotTEXT2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT2.ToolTipText = null;
            // 
            // lblSlotTEXT1
            // 
            this.lblSlotTEXT1.AllowWritableDragDrop = true;
            this.lblSlotTEXT1.DrawControlHalo = false;
            this.lblSlotTEXT1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSlotTEXT1.ForeColor = System.Drawing.Color.White;
            this.lblSlotTEXT1.Location = new System.Drawing.Point(413, 100);
            this.lblSlotTEXT1.ManualOverrideAlert = false;
            this.lblSlotTEXT1.Name = "lblSlotTEXT1";
            this.lblSlotTEXT1.Size = new System.Drawing.Size(36, 5);
            this.lblSlotTEXT1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSlotTEXT1.TabIndex = 179;
            this.lblSlotTEXT1.TabStop = false;
            this.lblSlotTEXT1.Text = "SLOT 1";
            this.lblSlotTEXT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSlotTEXT1.ToolTipText = null;
            // 
            // spCNetBundle
            // 
            this.spCNetBundle.AllowWritableDragDrop = true;
            this.spCNetBundle.ArrowWidth = 0.6D;
            this.spCNetBundle.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spCNetBundle.DrawControlHalo = false;
            this.spCNetBundle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spCNetBundle.Increment = 1;
            this.spCNetBundle.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Manual;
            this.spCNetBundle.Location = new System.Drawing.Point(271, 56);
            this.spCNetBundle.ManualOverrideAlert = false;
            this.spCNetBundle.Name = "spCNetBundle";
            this.spCNetBundle.RelativePos = 0.5D;
            this.spCNetBundle.Size = new System.Drawing.Size(76, 18);
            this.spCNetBundle.SpinnerPosition = 0.24D;
            this.spCNetBundle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spCNetBundle.TabIndex = 175;
            this.spCNetBundle.ToolTipText = "";
            // 
            // cbCNetSlot1
            // 
            this.cbCNetSlot1.AllowWritableDragDrop = true;
            this.cbCNetSlot1.DrawControlHalo = false;
            this.cbCNetSlot1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot1.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot1.Location = new System.Drawing.Point(271, 93);
            this.cbCNetSlot1.ManualOverrideAlert = false;
            this.cbCNetSlot1.Name = "cbCNetSlot1";
            this.cbCNetSlot1.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot1.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot1.TabIndex = 178;
            this.cbCNetSlot1.ToolTipText = "";
            this.cbCNetSlot1.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // cbCNetSlot3
            // 
            this.cbCNetSlot3.AllowWritableDragDrop = true;
            this.cbCNetSlot3.DrawControlHalo = false;
            this.cbCNetSlot3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot3.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot3.Location = new System.Drawing.Point(271, 135);
            this.cbCNetSlot3.ManualOverrideAlert = false;
            this.cbCNetSlot3.Name = "cbCNetSlot3";
            this.cbCNetSlot3.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot3.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot3.TabIndex = 182;
            this.cbCNetSlot3.ToolTipText = "";
            this.cbCNetSlot3.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // cbCNetSlot2
            // 
            this.cbCNetSlot2.AllowWritableDragDrop = true;
            this.cbCNetSlot2.DrawControlHalo = false;
            this.cbCNetSlot2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot2.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot2.Location = new System.Drawing.Point(271, 114);
            this.cbCNetSlot2.ManualOverrideAlert = false;
            this.cbCNetSlot2.Name = "cbCNetSlot2";
            this.cbCNetSlot2.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot2.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot2.TabIndex = 180;
            this.cbCNetSlot2.ToolTipText = "";
            this.cbCNetSlot2.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // cbCNetSlot4
            // 
            this.cbCNetSlot4.AllowWritableDragDrop = true;
            this.cbCNetSlot4.DrawControlHalo = false;
            this.cbCNetSlot4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCNetSlot4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCNetSlot4.ForeColor = System.Drawing.Color.Black;
            this.cbCNetSlot4.Location = new System.Drawing.Point(271, 156);
            this.cbCNetSlot4.ManualOverrideAlert = false;
            this.cbCNetSlot4.Name = "cbCNetSlot4";
            this.cbCNetSlot4.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbCNetSlot4.Size = new System.Drawing.Size(140, 18);
            this.cbCNetSlot4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbCNetSlot4.TabIndex = 184;
            this.cbCNetSlot4.ToolTipText = "";
            this.cbCNetSlot4.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // teltaNexPanel2
            // 
            this.teltaNexPanel2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.teltaNexPanel2.BorderDraw = true;
            this.teltaNexPanel2.Controls.Add(this.tmInputLevel);
            this.teltaNexPanel2.Controls.Add(this.teltaNexTickMarker2);
            this.teltaNexPanel2.Controls.Add(this.btnMute1);
            this.teltaNexPanel2.Controls.Add(this.btnPolarity2);
            this.teltaNexPanel2.Controls.Add(this.btnPolarity1);
            this.teltaNexPanel2.Controls.Add(this.slFader1);
            this.teltaNexPanel2.Controls.Add(this.btnMute2);
            this.teltaNexPanel2.Controls.Add(this.lblClipTEXT);
            this.teltaNexPanel2.Controls.Add(this.lblPolarity1);
            this.teltaNexPanel2.Controls.Add(this.slFader2);
            this.teltaNexPanel2.Controls.Add(this.teltaNexLabel6);
            this.teltaNexPanel2.Controls.Add(this.teltaNexTickMarker1);
            this.teltaNexPanel2.Controls.Add(this.teltaNexLabel4);
            this.teltaNexPanel2.Controls.Add(this.gmRMS1);
            this.teltaNexPanel2.Controls.Add(this.ilClip1);
            this.teltaNexPanel2.Controls.Add(this.lblFaderGroove2);
            this.teltaNexPanel2.Controls.Add(this.gmPeak1);
            this.teltaNexPanel2.Controls.Add(this.teltaNexLabel3);
            this.teltaNexPanel2.Controls.Add(this.gmRMS2);
            this.teltaNexPanel2.Controls.Add(this.gmPeak2);
            this.teltaNexPanel2.Controls.Add(this.ilClip2);
            this.teltaNexPanel2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.UseAssemblyDelegate;
            this.teltaNexPanel2.ConvertToCustomDelegate = null;
            this.teltaNexPanel2.GradientColorEnd = System.Drawing.Color.Gray;
            this.teltaNexPanel2.GradientColorStart = System.Drawing.Color.DarkGray;
            this.teltaNexPanel2.Location = new System.Drawing.Point(37, 106);
            this.teltaNexPanel2.Name = "teltaNexPanel2";
            this.teltaNexPanel2.Size = new System.Drawing.Size(175, 222);
            this.teltaNexPanel2.TabIndex = 171;
            // 
            // tmInputLevel
            // 
            this.tmInputLevel.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Right;
            this.tmInputLevel.DisplayLabels = true;
            this.tmInputLevel.DisplayTicks = true;
            this.tmInputLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.tmInputLevel.ForeColor = System.Drawing.Color.White;
            this.tmInputLevel.HighMargin = 0;
            this.tmInputLevel.LabelOffset = 1;
            this.tmInputLevel.LeftMargin = 0;
            this.tmInputLevel.Location = new System.Drawing.Point(3, 5);
            this.tmInputLevel.LowMargin = 0;
            this.tmInputLevel.MajorTickColor = System.Drawing.Color.White;
            this.tmInputLevel.MajorTickCount = 7;
            this.tmInputLevel.MajorTickLength = 5;
            this.tmInputLevel.ManualOverrideAlert = false;
            this.tmInputLevel.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.tmInputLevel.MinorSplit = true;
            this.tmInputLevel.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmInputLevel.MinorTickCount = 2;
            this.tmInputLevel.MinorTickLength = 4;
            this.tmInputLevel.Name = "tmInputLevel";
            this.tmInputLevel.RightMargin = 0;
            this.tmInputLevel.Size = new System.Drawing.Size(34, 168);
            this.tmInputLevel.TabIndex = 167;
            this.tmInputLevel.TabStop = false;
            this.tmInputLevel.TickLabels = new string[] {
        "0",
        "10",
        "20",
        "30",
        "40",
        "50",
        "60"};
            this.tmInputLevel.TickThickness = 1;
            this.tmInputLevel.ToolTipText = null;
            // 
            // teltaNexTickMarker2
            // 
            this.teltaNexTickMarker2.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Left;
            this.teltaNexTickMarker2.DisplayLabels = true;
            this.teltaNexTickMarker2.DisplayTicks = true;
            this.teltaNexTickMarker2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.teltaNexTickMarker2.ForeColor = System.Drawing.Color.White;
            this.teltaNexTickMarker2.HighMargin = 0;
            this.teltaNexTickMarker2.LabelOffset = 1;
            this.teltaNexTickMarker2.LeftMargin = 0;
            this.teltaNexTickMarker2.Location = new System.Drawing.Point(137, 5);
            this.teltaNexTickMarker2.LowMargin = 0;
            this.teltaNexTickMarker2.MajorTickColor = System.Drawing.Color.White;
            this.teltaNexTickMarker2.MajorTickCount = 7;
            this.teltaNexTickMarker2.MajorTickLength = 5;
            this.teltaNexTickMarker2.ManualOverrideAlert = false;
            this.teltaNexTickMarker2.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.teltaNexTickMarker2.MinorSplit = true;
            this.teltaNexTickMarker2.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.teltaNexTickMarker2.MinorTickCount = 2;
            this.teltaNexTickMarker2.MinorTickLength = 4;
            this.teltaNexTickMarker2.Name = "teltaNexTickMarker2";
            this.teltaNexTickMarker2.RightMargin = 0;
            this.teltaNexTickMarker2.Size = new System.Drawing.Size(34, 168);
            this.teltaNexTickMarker2.TabIndex = 170;
            this.teltaNexTickMarker2.TabStop = false;
            this.teltaNexTickMarker2.TickLabels = new string[] {
        "0",
        "10",
        "20",
        "30",
        "40",
        "50",
        "60"};
            this.teltaNexTickMarker2.TickThickness = 1;
            this.teltaNexTickMarker2.ToolTipText = null;
            // 
            // btnMute1
            // 
            this.btnMute1.AllowWritableDragDrop = true;
            this.btnMute1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.btnMute1.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
            this.btnMute1.DrawControlHalo = false;
            this.btnMute1.EnableFlashing = false;
            this.btnMute1.EnableTextCentering = false;
            this.btnMute1.FlashInPhase = true;
            stateIndicationItem1.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem1.BackingImage = null;
            stateIndicationItem1.LabelColor = System.Drawing.Color.White;
            stateIndicationItem1.LabelText = null;
            stateIndicationItem1.ObsoleteStateValue = "1";
            stateIndicationItem1.StateName = "Flash Off";
            this.btnMute1.FlashOffStateIndicationItem = stateIndicationItem1;
            stateIndicationItem2.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem2.BackingImage = null;
            stateIndicationItem2.LabelColor = System.Drawing.Color.White;
            stateIndicationItem2.LabelText = null;
            stateIndicationItem2.ObsoleteStateValue = "1";
            stateIndicationItem2.StateName = "Flash On";
            this.btnMute1.FlashOnStateIndicationItem = stateIndicationItem2;
            this.btnMute1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMute1.Location = new System.Drawing.Point(36, 171);
            this.btnMute1.ManualOverrideAlert = false;
            this.btnMute1.Name = "btnMute1";
            stateIndicationItem3.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem3.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem3.LabelText = "M";
            stateIndicationItem3.ObsoleteStateValue = "1";
            stateIndicationItem3.StateName = "Off";
            this.btnMute1.OffStateIndicationItem = stateIndicationItem3;
            stateIndicationItem4.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem4.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem4.LabelText = "M";
            stateIndicationItem4.ObsoleteStateValue = "1";
            stateIndicationItem4.StateName = "On";
            this.btnMute1.OnStateIndicationItem = stateIndicationItem4;
            this.btnMute1.Size = new System.Drawing.Size(20, 18);
            this.btnMute1.StateButtonIndicationItem = stateIndicationItem4;
            this.btnMute1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnMute1.TabIndex = 172;
            this.btnMute1.TextOffset = new System.Drawing.Point(7, 3);
            this.btnMute1.TimerInterval = 0;
            this.btnMute1.ToolTipText = null;
            // 
            // btnPolarity2
            // 
            this.btnPolarity2.AllowWritableDragDrop = true;
            this.btnPolarity2.BackColor = System.Drawing.Color.Transparent;
            this.btnPolarity2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
            this.btnPolarity2.DrawControlHalo = false;
            this.btnPolarity2.EnableFlashing = false;
            this.btnPolarity2.EnableTextCentering = false;
            this.btnPolarity2.FlashInPhase = true;
            stateIndicationItem5.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem5.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem5.BackingImage")));
            stateIndicationItem5.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem5.LabelText = null;
            stateIndicationItem5.ObsoleteStateValue = "1";
            stateIndicationItem5.StateName = "Flash Off";
            this.btnPolarity2.FlashOffStateIndicationItem = stateIndicationItem5;
            stateIndicationItem6.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem6.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem6.BackingImage")));
            stateIndicationItem6.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem6.LabelText = null;
            stateIndicationItem6.ObsoleteStateValue = "1";
            stateIndicationItem6.StateName = "Flash On";
            this.btnPolarity2.FlashOnStateIndicationItem = stateIndicationItem6;
            this.btnPolarity2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPolarity2.Location = new System.Drawing.Point(120, 200);
            this.btnPolarity2.ManualOverrideAlert = false;
            this.btnPolarity2.Name = "btnPolarity2";
            stateIndicationItem7.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem7.BackingImage")));
            stateIndicationItem7.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem7.LabelText = "P";
            stateIndicationItem7.ObsoleteStateValue = "1";
            stateIndicationItem7.StateName = "Off";
            this.btnPolarity2.OffStateIndicationItem = stateIndicationItem7;
            stateIndicationItem8.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem8.BackingImage")));
            stateIndicationItem8.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem8.LabelText = "P";
            stateIndicationItem8.ObsoleteStateValue = "1";
            stateIndicationItem8.StateName = "On";
            this.btnPolarity2.OnStateIndicationItem = stateIndicationItem8;
            this.btnPolarity2.Size = new System.Drawing.Size(20, 17);
            this.btnPolarity2.StateButtonIndicationItem = stateIndicationItem8;
            this.btnPolarity2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnPolarity2.TabIndex = 178;
            this.btnPolarity2.TextOffset = new System.Drawing.Point(7, 1);
            this.btnPolarity2.TimerInterval = 0;
            this.btnPolarity2.ToolTipText = null;
            // 
            // btnPolarity1
            // 
            this.btnPolarity1.AllowWritableDragDrop = true;
            this.btnPolarity1.BackColor = System.Drawing.Color.Transparent;
            this.btnPolarity1.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
            this.btnPolarity1.DrawControlHalo = false;
            this.btnPolarity1.EnableFlashing = false;
            this.btnPolarity1.EnableTextCentering = false;
            this.btnPolarity1.FlashInPhase = true;
            stateIndicationItem9.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem9.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem9.BackingImage")));
            stateIndicationItem9.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem9.LabelText = null;
            stateIndicationItem9.ObsoleteStateValue = "1";
            stateIndicationItem9.StateName = "Flash Off";
            this.btnPolarity1.FlashOffStateIndicationItem = stateIndicationItem9;
            stateIndicationItem10.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem10.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem10.BackingImage")));
            stateIndicationItem10.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem10.LabelText = null;
            stateIndicationItem10.ObsoleteStateValue = "1";
            stateIndicationItem10.StateName = "Flash On";
            this.btnPolarity1.FlashOnStateIndicationItem = stateIndicationItem10;
            this.btnPolarity1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPolarity1.Location = new System.Drawing.Point(36, 200);
            this.btnPolarity1.ManualOverrideAlert = false;
            this.btnPolarity1.Name = "btnPolarity1";
            stateIndicationItem11.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem11.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem11.BackingImage")));
            stateIndicationItem11.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem11.LabelText = "P";
            stateIndicationItem11.ObsoleteStateValue = "1";
            stateIndicationItem11.StateName = "Off";
            this.btnPolarity1.OffStateIndicationItem = stateIndicationItem11;
            stateIndicationItem12.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem12.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem12.BackingImage")));
            stateIndicationItem12.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem12.LabelText = "P";
            stateIndicationItem12.ObsoleteStateValue = "1";
            stateIndicationItem12.StateName = "On";
            this.btnPolarity1.OnStateIndicationItem = stateIndicationItem12;
            this.btnPolarity1.Size = new System.Drawing.Size(20, 17);
            this.btnPolarity1.StateButtonIndicationItem = stateIndicationItem12;
            this.btnPolarity1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnPolarity1.TabIndex = 176;
            this.btnPolarity1.TextOffset = new System.Drawing.Point(7, 1);
            this.btnPolarity1.TimerInterval = 0;
            this.btnPolarity1.ToolTipText = null;
            // 
            // slFader1
            // 
            this.slFader1.AllowWritableDragDrop = true;
            this.slFader1.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader1.AutoValueLocation")));
            this.slFader1.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpDnImage")));
            this.slFader1.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpDnPImage")));
            this.slFader1.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpUpImage")));
            this.slFader1.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpUpPImage")));
            this.slFader1.ChannelColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.slFader1.ChannelEnd = 0.945F;
            this.slFader1.ChannelStart = 0.08F;
            this.slFader1.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.CaretChannel;
            this.slFader1.DisplayPopupValue = true;
            this.slFader1.DisplayTicks = false;
            this.slFader1.DrawControlHalo = false;
            this.slFader1.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slFader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slFader1.Format = "0.0";
            this.slFader1.Increment = 0.5D;
            this.slFader1.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Manual;
            this.slFader1.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader1.KnobImage")));
            this.slFader1.KnobSize = new System.Drawing.Size(14, 23);
            this.slFader1.Location = new System.Drawing.Point(33, 1);
            this.slFader1.ManualOverrideAlert = false;
            this.slFader1.Name = "slFader1";
            this.slFader1.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
            this.slFader1.OverrideAlert = true;
            this.slFader1.RelativePos = 0.5D;
            this.slFader1.Run = 190;
            this.slFader1.Size = new System.Drawing.Size(24, 171);
            this.slFader1.Span = 24;
            this.slFader1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slFader1.SVMax = "20";
            this.slFader1.SVMin = "-60";
            this.slFader1.TabIndex = 165;
            this.slFader1.TickLabels = false;
            this.slFader1.ToolTipText = null;
            // 
            // btnMute2
            // 
            this.btnMute2.AllowWritableDragDrop = true;
            this.btnMute2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.btnMute2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
            this.btnMute2.DrawControlHalo = false;
            this.btnMute2.EnableFlashing = false;
            this.btnMute2.EnableTextCentering = false;
            this.btnMute2.FlashInPhase = true;
            stateIndicationItem13.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem13.BackingImage = null;
            stateIndicationItem13.LabelColor = System.Drawing.Color.White;
            stateIndicationItem13.LabelText = null;
            stateIndicationItem13.ObsoleteStateValue = "1";
            stateIndicationItem13.StateName = "Flash Off";
            this.btnMute2.FlashOffStateIndicationItem = stateIndicationItem13;
            stateIndicationItem14.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem14.BackingImage = null;
            stateIndicationItem14.LabelColor = System.Drawing.Color.White;
            stateIndicationItem14.LabelText = null;
            stateIndicationItem14.ObsoleteStateValue = "1";
            stateIndicationItem14.StateName = "Flash On";
            this.btnMute2.FlashOnStateIndicationItem = stateIndicationItem14;
            this.btnMute2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMute2.Location = new System.Drawing.Point(120, 171);
            this.btnMute2.ManualOverrideAlert = false;
            this.btnMute2.Name = "btnMute2";
            stateIndicationItem15.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem15.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem15.BackingImage")));
            stateIndicationItem15.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem15.LabelText = "M";
            stateIndicationItem15.ObsoleteStateValue = "1";
            stateIndicationItem15.StateName = "Off";
            this.btnMute2.OffStateIndicationItem = stateIndicationItem15;
            stateIndicationItem16.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem16.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem16.BackingImage")));
            stateIndicationItem16.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem16.LabelText = "M";
            stateIndicationItem16.ObsoleteStateValue = "1";
            stateIndicationItem16.StateName = "On";
            this.btnMute2.OnStateIndicationItem = stateIndicationItem16;
            this.btnMute2.Size = new System.Drawing.Size(20, 18);
            this.btnMute2.StateButtonIndicationItem = stateIndicationItem16;
            this.btnMute2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnMute2.TabIndex = 173;
            this.btnMute2.TextOffset = new System.Drawing.Point(7, 3);
            this.btnMute2.TimerInterval = 0;
            this.btnMute2.ToolTipText = null;
            // 
            // lblClipTEXT
            // 
            this.lblClipTEXT.AllowWritableDragDrop = true;
            this.lblClipTEXT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblClipTEXT.DrawControlHalo = false;
            this.lblClipTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblClipTEXT.ForeColor = System.Drawing.Color.White;
            this.lblClipTEXT.Location = new System.Drawing.Point(75, 0);
            this.lblClipTEXT.ManualOverrideAlert = false;
            this.lblClipTEXT.Name = "lblClipTEXT";
            this.lblClipTEXT.Size = new System.Drawing.Size(24, 6);
            this.lblClipTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblClipTEXT.TabIndex = 164;
            this.lblClipTEXT.TabStop = false;
            this.lblClipTEXT.Text = "CLIP";
            this.lblClipTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblClipTEXT.ToolTipText = null;
            // 
            // lblPolarity1
            // 
            this.lblPolarity1.AllowWritableDragDrop = true;
            this.lblPolarity1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblPolarity1.DrawControlHalo = false;
            this.lblPolarity1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblPolarity1.ForeColor = System.Drawing.Color.White;
            this.lblPolarity1.Location = new System.Drawing.Point(60, 206);
            this.lblPolarity1.ManualOverrideAlert = false;
            this.lblPolarity1.Name = "lblPolarity1";
            this.lblPolarity1.Size = new System.Drawing.Size(56, 5);
            this.lblPolarity1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblPolarity1.TabIndex = 177;
            this.lblPolarity1.TabStop = false;
            this.lblPolarity1.Text = "POLARITY";
            this.lblPolarity1.ToolTipText = null;
            // 
            // slFader2
            // 
            this.slFader2.AllowWritableDragDrop = true;
            this.slFader2.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader2.AutoValueLocation")));
            this.slFader2.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpDnImage")));
            this.slFader2.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpDnPImage")));
            this.slFader2.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpUpImage")));
            this.slFader2.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpUpPImage")));
            this.slFader2.ChannelColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.slFader2.ChannelEnd = 0.945F;
            this.slFader2.ChannelStart = 0.08F;
            this.slFader2.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.CaretChannel;
            this.slFader2.DisplayPopupValue = true;
            this.slFader2.DisplayTicks = false;
            this.slFader2.DrawControlHalo = false;
            this.slFader2.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slFader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slFader2.Format = "0.0";
            this.slFader2.Increment = 0.5D;
            this.slFader2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Manual;
            this.slFader2.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader2.KnobImage")));
            this.slFader2.KnobSize = new System.Drawing.Size(14, 23);
            this.slFader2.Location = new System.Drawing.Point(116, 1);
            this.slFader2.ManualOverrideAlert = false;
            this.slFader2.Name = "slFader2";
            this.slFader2.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
            this.slFader2.OverrideAlert = true;
            this.slFader2.RelativePos = 0.5D;
            this.slFader2.Run = 190;
            this.slFader2.Size = new System.Drawing.Size(24, 171);
            this.slFader2.Span = 24;
            this.slFader2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slFader2.SVMax = "20";
            this.slFader2.SVMin = "-60";
            this.slFader2.TabIndex = 168;
            this.slFader2.TickLabels = false;
            this.slFader2.ToolTipText = null;
            // 
            // teltaNexLabel6
            // 
            this.teltaNexLabel6.AllowWritableDragDrop = true;
            this.teltaNexLabel6.DrawControlHalo = false;
            this.teltaNexLabel6.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel6.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel6.Location = new System.Drawing.Point(72, 180);
            this.teltaNexLabel6.ManualOverrideAlert = false;
            this.teltaNexLabel6.Name = "teltaNexLabel6";
            this.teltaNexLabel6.Size = new System.Drawing.Size(30, 5);
            this.teltaNexLabel6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel6.TabIndex = 175;
            this.teltaNexLabel6.TabStop = false;
            this.teltaNexLabel6.Text = "MUTE";
            this.teltaNexLabel6.ToolTipText = null;
            // 
            // teltaNexTickMarker1
            // 
            this.teltaNexTickMarker1.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Bottom;
            this.teltaNexTickMarker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.teltaNexTickMarker1.DisplayLabels = true;
            this.teltaNexTickMarker1.DisplayTicks = true;
            this.teltaNexTickMarker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.teltaNexTickMarker1.ForeColor = System.Drawing.Color.White;
            this.teltaNexTickMarker1.HighMargin = 0;
            this.teltaNexTickMarker1.LabelOffset = 1;
            this.teltaNexTickMarker1.LeftMargin = 0;
            this.teltaNexTickMarker1.Location = new System.Drawing.Point(75, 5);
            this.teltaNexTickMarker1.LowMargin = 0;
            this.teltaNexTickMarker1.MajorTickColor = System.Drawing.Color.White;
            this.teltaNexTickMarker1.MajorTickCount = 5;
            this.teltaNexTickMarker1.MajorTickLength = 10;
            this.teltaNexTickMarker1.ManualOverrideAlert = false;
            this.teltaNexTickMarker1.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.teltaNexTickMarker1.MinorSplit = true;
            this.teltaNexTickMarker1.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.teltaNexTickMarker1.MinorTickCount = 2;
            this.teltaNexTickMarker1.MinorTickLength = 5;
            this.teltaNexTickMarker1.Name = "teltaNexTickMarker1";
            this.teltaNexTickMarker1.RightMargin = 0;
            this.teltaNexTickMarker1.Size = new System.Drawing.Size(24, 122);
            this.teltaNexTickMarker1.TabIndex = 163;
            this.teltaNexTickMarker1.TabStop = false;
            this.teltaNexTickMarker1.TickLabels = new string[] {
        "0",
        "10",
        "20",
        "30",
        "40"};
            this.teltaNexTickMarker1.TickThickness = 1;
            this.teltaNexTickMarker1.ToolTipText = null;
            // 
            // teltaNexLabel4
            // 
            this.teltaNexLabel4.AllowWritableDragDrop = true;
            this.teltaNexLabel4.DrawControlHalo = false;
            this.teltaNexLabel4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel4.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel4.Location = new System.Drawing.Point(48, 192);
            this.teltaNexLabel4.ManualOverrideAlert = false;
            this.teltaNexLabel4.Name = "teltaNexLabel4";
            this.teltaNexLabel4.Size = new System.Drawing.Size(80, 5);
            this.teltaNexLabel4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel4.TabIndex = 174;
            this.teltaNexLabel4.TabStop = false;
            this.teltaNexLabel4.Text = "ANALOG OUTPUT";
            this.teltaNexLabel4.ToolTipText = null;
            // 
            // gmRMS1
            // 
            this.gmRMS1.AllowWritableDragDrop = true;
            this.gmRMS1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmRMS1.BackColor1 = System.Drawing.Color.Black;
            this.gmRMS1.BackColor2 = System.Drawing.Color.Gray;
            this.gmRMS1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmRMS1.DrawControlHalo = false;
            this.gmRMS1.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmRMS1.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS1.Location = new System.Drawing.Point(57, 9);
            this.gmRMS1.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS1.ManualOverrideAlert = false;
            this.gmRMS1.MaxValue = 0;
            this.gmRMS1.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS1.MinValue = -40;
            this.gmRMS1.Name = "gmRMS1";
            this.gmRMS1.PeakColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS1.Size = new System.Drawing.Size(10, 101);
            this.gmRMS1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmRMS1.TabIndex = 157;
            this.gmRMS1.TabStop = false;
            this.gmRMS1.ToolTipText = null;
            // 
            // ilClip1
            // 
            this.ilClip1.AllowWritableDragDrop = true;
            this.ilClip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.ilClip1.DrawControlHalo = false;
            this.ilClip1.Location = new System.Drawing.Point(62, -1);
            this.ilClip1.ManualOverrideAlert = false;
            minMaxImg1.Image = global::WelneTix.Properties.Resources.redLED_OFF_9x7;
            minMaxImg1.MaxString = "0";
            minMaxImg1.MinString = "0";
            minMaxImg2.Image = global::WelneTix.Properties.Resources.redLED_ON_9x7;
            minMaxImg2.MaxString = "1";
            minMaxImg2.MinString = "1";
            this.ilClip1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg1,
        minMaxImg2};
            this.ilClip1.Name = "ilClip1";
            this.ilClip1.Size = new System.Drawing.Size(9, 7);
            this.ilClip1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilClip1.TabIndex = 159;
            this.ilClip1.TabStop = false;
            this.ilClip1.ToolTipText = null;
            // 
            // lblFaderGroove2
            // 
            this.lblFaderGroove2.AllowWritableDragDrop = true;
            this.lblFaderGroove2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.lblFaderGroove2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblFaderGroove2.BackgroundImage")));
            this.lblFaderGroove2.DrawControlHalo = false;
            this.lblFaderGroove2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblFaderGroove2.ForeColor = System.Drawing.Color.White;
            this.lblFaderGroove2.Location = new System.Drawing.Point(127, 11);
            this.lblFaderGroove2.ManualOverrideAlert = false;
            this.lblFaderGroove2.Name = "lblFaderGroove2";
            this.lblFaderGroove2.Size = new System.Drawing.Size(3, 137);
            this.lblFaderGroove2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblFaderGroove2.TabIndex = 169;
            this.lblFaderGroove2.TabStop = false;
            this.lblFaderGroove2.Text = "2";
            this.lblFaderGroove2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFaderGroove2.ToolTipText = null;
            // 
            // gmPeak1
            // 
            this.gmPeak1.AllowWritableDragDrop = true;
            this.gmPeak1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmPeak1.BackColor1 = System.Drawing.Color.Black;
            this.gmPeak1.BackColor2 = System.Drawing.Color.Gray;
            this.gmPeak1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmPeak1.DrawControlHalo = false;
            this.gmPeak1.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmPeak1.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak1.Location = new System.Drawing.Point(68, 9);
            this.gmPeak1.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak1.ManualOverrideAlert = false;
            this.gmPeak1.MaxValue = 0;
            this.gmPeak1.MidColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak1.MinValue = -40;
            this.gmPeak1.Name = "gmPeak1";
            this.gmPeak1.PeakColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak1.Size = new System.Drawing.Size(6, 101);
            this.gmPeak1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmPeak1.TabIndex = 158;
            this.gmPeak1.TabStop = false;
            this.gmPeak1.ToolTipText = null;
            // 
            // teltaNexLabel3
            // 
            this.teltaNexLabel3.AllowWritableDragDrop = true;
            this.teltaNexLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.teltaNexLabel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel3.BackgroundImage")));
            this.teltaNexLabel3.DrawControlHalo = false;
            this.teltaNexLabel3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel3.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel3.Location = new System.Drawing.Point(44, 11);
            this.teltaNexLabel3.ManualOverrideAlert = false;
            this.teltaNexLabel3.Name = "teltaNexLabel3";
            this.teltaNexLabel3.Size = new System.Drawing.Size(3, 137);
            this.teltaNexLabel3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel3.TabIndex = 166;
            this.teltaNexLabel3.TabStop = false;
            this.teltaNexLabel3.Text = "2";
            this.teltaNexLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel3.ToolTipText = null;
            // 
            // gmRMS2
            // 
            this.gmRMS2.AllowWritableDragDrop = true;
            this.gmRMS2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmRMS2.BackColor1 = System.Drawing.Color.Black;
            this.gmRMS2.BackColor2 = System.Drawing.Color.Gray;
            this.gmRMS2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmRMS2.DrawControlHalo = false;
            this.gmRMS2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmRMS2.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS2.Location = new System.Drawing.Point(100, 9);
            this.gmRMS2.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS2.ManualOverrideAlert = false;
            this.gmRMS2.MaxValue = 0;
            this.gmRMS2.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS2.MinValue = -40;
            this.gmRMS2.Name = "gmRMS2";
            this.gmRMS2.PeakColor = System.Drawing.Color.DodgerBlue;
            this.gmRMS2.Size = new System.Drawing.Size(10, 101);
            this.gmRMS2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmRMS2.TabIndex = 160;
            this.gmRMS2.TabStop = false;
            this.gmRMS2.ToolTipText = null;
            // 
            // gmPeak2
            // 
            this.gmPeak2.AllowWritableDragDrop = true;
            this.gmPeak2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.gmPeak2.BackColor1 = System.Drawing.Color.Black;
            this.gmPeak2.BackColor2 = System.Drawing.Color.Gray;
            this.gmPeak2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmPeak2.DrawControlHalo = false;
            this.gmPeak2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmPeak2.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak2.Location = new System.Drawing.Point(111, 9);
            this.gmPeak2.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak2.ManualOverrideAlert = false;
            this.gmPeak2.MaxValue = 0;
            this.gmPeak2.MidColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak2.MinValue = -40;
            this.gmPeak2.Name = "gmPeak2";
            this.gmPeak2.PeakColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            this.gmPeak2.Size = new System.Drawing.Size(6, 101);
            this.gmPeak2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmPeak2.TabIndex = 161;
            this.gmPeak2.TabStop = false;
            this.gmPeak2.ToolTipText = null;
            // 
            // ilClip2
            // 
            this.ilClip2.AllowWritableDragDrop = true;
            this.ilClip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.ilClip2.DrawControlHalo = false;
            this.ilClip2.Location = new System.Drawing.Point(105, -1);
            this.ilClip2.ManualOverrideAlert = false;
            minMaxImg3.Image = global::WelneTix.Properties.Resources.redLED_OFF_9x7;
            minMaxImg3.MaxString = "0";
            minMaxImg3.MinString = "0";
            minMaxImg4.Image = global::WelneTix.Properties.Resources.redLED_ON_9x7;
            minMaxImg4.MaxString = "1";
            minMaxImg4.MinString = "1";
            this.ilClip2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg3,
        minMaxImg4};
            this.ilClip2.Name = "ilClip2";
            this.ilClip2.Size = new System.Drawing.Size(9, 7);
            this.ilClip2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilClip2.TabIndex = 162;
            this.ilClip2.TabStop = false;
            this.ilClip2.ToolTipText = null;
            // 
            // rbAnalogOutputSource2
            // 
            this.rbAnalogOutputSource2.Alignment = TELTANEX.VALRIBEX.Controls.RadBtnAlignment.Vertical;
            this.rbAnalogOutputSource2.AllowWritableDragDrop = true;
            this.rbAnalogOutputSource2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.rbAnalogOutputSource2.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.rbAnalogOutputSource2.DrawControlHalo = false;
            this.rbAnalogOutputSource2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.rbAnalogOutputSource2.ForeColor = System.Drawing.Color.White;
            this.rbAnalogOutputSource2.Location = new System.Drawing.Point(135, 42);
            this.rbAnalogOutputSource2.ManualOverrideAlert = false;
            this.rbAnalogOutputSource2.Name = "rbAnalogOutputSource2";
            this.rbAnalogOutputSource2.NubDiameter = 12;
            this.rbAnalogOutputSource2.NubStyle = TELTANEX.VALRIBEX.Controls.RadBtnNubStyle.Radiobutton;
            this.rbAnalogOutputSource2.Size = new System.Drawing.Size(112, 60);
            this.rbAnalogOutputSource2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.rbAnalogOutputSource2.TabIndex = 156;
            this.rbAnalogOutputSource2.ToolTipText = null;
            discreteItem1.Label = "Post Input Router";
            discreteItem1.Value = "Post Input Router";
            discreteItem2.Label = "Post Crossover";
            discreteItem2.Value = "Post Crossover";
            discreteItem3.Label = "Post LevelMAX";
            discreteItem3.Value = "Post Limiter";
            this.rbAnalogOutputSource2.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[] {
        discreteItem1,
        discreteItem2,
        discreteItem3};
            // 
            // rbAnalogOutputSource1
            // 
            this.rbAnalogOutputSource1.Alignment = TELTANEX.VALRIBEX.Controls.RadBtnAlignment.Vertical;
            this.rbAnalogOutputSource1.AllowWritableDragDrop = true;
            this.rbAnalogOutputSource1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.rbAnalogOutputSource1.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.rbAnalogOutputSource1.DrawControlHalo = false;
            this.rbAnalogOutputSource1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.rbAnalogOutputSource1.ForeColor = System.Drawing.Color.White;
            this.rbAnalogOutputSource1.Location = new System.Drawing.Point(13, 42);
            this.rbAnalogOutputSource1.ManualOverrideAlert = false;
            this.rbAnalogOutputSource1.Name = "rbAnalogOutputSource1";
            this.rbAnalogOutputSource1.NubDiameter = 12;
            this.rbAnalogOutputSource1.NubStyle = TELTANEX.VALRIBEX.Controls.RadBtnNubStyle.Radiobutton;
            this.rbAnalogOutputSource1.Size = new System.Drawing.Size(112, 60);
            this.rbAnalogOutputSource1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.rbAnalogOutputSource1.TabIndex = 155;
            this.rbAnalogOutputSource1.ToolTipText = null;
            discreteItem4.Label = "Post Input Router";
            discreteItem4.Value = "Post Input Router";
            discreteItem5.Label = "Post Crossover";
            discreteItem5.Value = "Post Crossover";
            discreteItem6.Label = "Post LevelMAX";
            discreteItem6.Value = "Post Limiter";
            this.rbAnalogOutputSource1.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[] {
        discreteItem4,
        discreteItem5,
        discreteItem6};
            // 
            // teltaNexLabel5
            // 
            this.teltaNexLabel5.AllowWritableDragDrop = true;
            this.teltaNexLabel5.DrawControlHalo = false;
            this.teltaNexLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel5.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel5.Location = new System.Drawing.Point(70, 12);
            this.teltaNexLabel5.ManualOverrideAlert = false;
            this.teltaNexLabel5.Name = "teltaNexLabel5";
            this.teltaNexLabel5.Size = new System.Drawing.Size(106, 12);
            this.teltaNexLabel5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel5.TabIndex = 154;
            this.teltaNexLabel5.TabStop = false;
            this.teltaNexLabel5.Text = "Analog Outputs";
            this.teltaNexLabel5.ToolTipText = null;
            // 
            // teltaNexLabel2
            // 
            this.teltaNexLabel2.AllowWritableDragDrop = true;
            this.teltaNexLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.teltaNexLabel2.DrawControlHalo = false;
            this.teltaNexLabel2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel2.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel2.Location = new System.Drawing.Point(152, 34);
            this.teltaNexLabel2.ManualOverrideAlert = false;
            this.teltaNexLabel2.Name = "teltaNexLabel2";
            this.teltaNexLabel2.Size = new System.Drawing.Size(55, 5);
            this.teltaNexLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel2.TabIndex = 153;
            this.teltaNexLabel2.TabStop = false;
            this.teltaNexLabel2.Text = "CHANNEL 2";
            this.teltaNexLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel2.ToolTipText = null;
            // 
            // teltaNexLabel1
            // 
            this.teltaNexLabel1.AllowWritableDragDrop = true;
            this.teltaNexLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.teltaNexLabel1.DrawControlHalo = false;
            this.teltaNexLabel1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel1.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel1.Location = new System.Drawing.Point(31, 34);
            this.teltaNexLabel1.ManualOverrideAlert = false;
            this.teltaNexLabel1.Name = "teltaNexLabel1";
            this.teltaNexLabel1.Size = new System.Drawing.Size(55, 5);
            this.teltaNexLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel1.TabIndex = 152;
            this.teltaNexLabel1.TabStop = false;
            this.teltaNexLabel1.Text = "CHANNEL 1";
            this.teltaNexLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel1.ToolTipText = null;
            // 
            // OutputConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(463, 389);
            this.Controls.Add(this.pnlBackground);
            this.DisplayName = "OutputConfig";
            this.Name = "OutputConfig";
            this.Text = "OutputConfig";
            this.Controls.SetChildIndex(this.pnlChSelector, 0);
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPeakVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRxCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBundle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReceiverCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSourceSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSlotTEXT1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCNetBundle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCNetSlot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexPanel2)).EndInit();
            this.teltaNexPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tmInputLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMute1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPolarity2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPolarity1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slFader1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMute2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClipTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPolarity1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slFader2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmRMS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilClip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFaderGroove2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmPeak1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmRMS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmPeak2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilClip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAnalogOutputSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAnalogOutputSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).EndInit();
            this.ResumeLayout(false);

		}

        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel pnlBackground;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns rbAnalogOutputSource1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns rbAnalogOutputSource2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmPeak2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilClip2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmRMS2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmPeak1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexImgList ilClip1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter gmRMS1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker teltaNexTickMarker1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblClipTEXT;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker teltaNexTickMarker2;
        /// <summary>
        /// Both faders and both mute buttons are protected, unlike the other controls, so a derived
        /// form can reach them.
        /// </summary>
        protected TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader1;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexSliderV slFader2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker tmInputLevel;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblFaderGroove2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexPanel teltaNexPanel2;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMute1;
        protected TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnMute2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnPolarity2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPolarity1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton btnPolarity1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblPeakVoltage;
        /// <summary>
        /// Shows the bound receiver count; the designer text is replaced once binding supplies a
        /// value.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblRxCount;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblBundle;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblReceiverCount;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSourceSelect;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT1;
        /// <summary>
        /// Bound in InitSVIDs to the transmit object's bundle state variable.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexSpinner spCNetBundle;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot1;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot3;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot2;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot4;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel teltaNexLabel16;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT8;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexLabel lblSlotTEXT5;
        /// <summary>
        /// Together with lblSlotTEXT5 to lblSlotTEXT8, these are the controls whose Visible
        /// property SampleRate_SvChanged switches.
        /// </summary>
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot5;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot7;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot6;
        private TELTANEX.VALRIBEX.Controls.TeltaNexComboBox cbCNetSlot8;

        #endregion
    }
}
