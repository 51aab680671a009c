/*
 * Shows an amplifier's model, serial, date code and firmware version, editable labels for two
 * channels, and on/off buttons for data, compressor link and output limiter link. The node
 * constructor builds the designer layout, sets the title, then hands each control with an index to
 * InitializeControl against objects fetched from the node. The parameterless constructor only
 * builds the layout and binds nothing. When the node reports Bridge12, the second channel label
 * row is hidden.
 */
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using CrownBenelux;
using CrownCommon;

namespace SelraVio
{
    ///<summary>
    ///SelraVioAmpInfo - This form display amp info.(PIP-BLU Series)
    ///</summary>
    public class PIPBluAmpInfo : CrownBLXControlForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Parent of every other control on the form except the inherited title and channel
        /// selector.
        /// </summary>
        private TeltaNexPanel pnlBackground;
        private TeltaNexLabel lblChannel2TEXT;
        private TeltaNexLabel lblChannel1TEXT;
        private TeltaNexLabel lblFirmwareVersionTEXT;
        private TeltaNexLabel lblAmpDateCodeTEXT;
        private TeltaNexLabel lblAmpSerialTEXT;
        private TeltaNexLabel lblAmpModelTEXT;
        private TeltaNexLabel lblFirmwareVersion;
        private TeltaNexLabel lblAmpDateCode;
        private TeltaNexLabel lblAmpSerial;
        private TeltaNexTextBox tbChannelLabel1;
        private TeltaNexLabel lblAmpModel;
        private TeltaNexTextBox tbChannelLabel2;
        private TeltaNexLabel lblDataTEXT;
        private TeltaNexOnOffButton btnData;
        /// <summary>
        /// Each of these four panels holds exactly one value label.
        /// </summary>
        private TeltaNexPanel pnlLCDAmpModel;
        private TeltaNexPanel pnlLCDAmpSerial;
        private TeltaNexPanel pnlLCDAmpDateCode;
        private TeltaNexPanel pnlLCDFirmwareVersion;
        private TeltaNexOnOffButton btnOutputLimiterLink;
        private TeltaNexLabel teltaNexLabel3;
        private TeltaNexOnOffButton btnCompressorLink;
        private TeltaNexLabel teltaNexLabel4;

        ///<summary>
        ///Initializes a new instance of SelraVioAmpInfo
        ///</summary>
        ///<param name="node">Node associated with the UI</param>
        public PIPBluAmpInfo(Node node)
            : base(node)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            titleText = "Amplifier Information";

            // Must follow InitializeComponent, since it uses the controls created there.
            InitSVIDs();

            // Runs after InitSVIDs, so the hidden channel 2 text box is still initialized against
            // index 1; it is only made invisible.
            if (cNode.Bridge12)
            {
                lblChannel2TEXT.Visible = false;
                tbChannelLabel2.Visible = false;
            }
        }
        private void InitSVIDs()
        {

            // Only SelraVio nodes get bindings; for any other node the fields keep their designer
            // text "Not Available".
            if (cNode is SelraVio)
            {

                // The inherited obj field is reused: the calls below use this object until it is
                // reassigned further down, so moving a call across that reassignment changes which
                // object it reads.
                obj = cNode.GetObject(14, 1, 0);

                // Generic SV's
                InitializeControl (lblAmpModel, obj, 4);
                InitializeControl (lblAmpSerial, obj, 5);
                InitializeControl (lblAmpDateCode, obj, 2);
                // Set once as plain text, so this label does not follow later changes the way the
                // initialized controls might.
                lblFirmwareVersion.Text = node.NodeManager.SoftwareVersion;
                InitializeControl (tbChannelLabel1, obj, 0);
                InitializeControl (tbChannelLabel2, obj, 1);
                InitializeControl (btnData, obj, 6);

                // The two link buttons read indexes 2 and 3 of this second object, not of the one
                // above.
                obj = cNode.GetObject(14, 0, 0);

                InitializeControl (btnCompressorLink, obj, 2);
                InitializeControl (btnOutputLimiterLink, obj, 3);
            }
        }


        ///<summary>
        ///Initializes a new instance of SelraVioAmpInfo
        ///</summary>
        public PIPBluAmpInfo()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PIPBluAmpInfo));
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
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.btnOutputLimiterLink = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnCompressorLink = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.pnlLCDAmpModel = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblAmpModel = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblChannel1TEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.pnlLCDFirmwareVersion = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblFirmwareVersion = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.pnlLCDAmpDateCode = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblAmpDateCode = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.pnlLCDAmpSerial = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblAmpSerial = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.tbChannelLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChannelLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.lblChannel2TEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblDataTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnData = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.lblFirmwareVersionTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpDateCodeTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpSerialTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpModelTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOutputLimiterLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompressorLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDAmpModel)).BeginInit();
            this.pnlLCDAmpModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblChannel1TEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDFirmwareVersion)).BeginInit();
            this.pnlLCDFirmwareVersion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDAmpDateCode)).BeginInit();
            this.pnlLCDAmpDateCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDAmpSerial)).BeginInit();
            this.pnlLCDAmpSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblChannel2TEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersionTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCodeTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerialTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModelTEXT)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(274, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblTitle.TabIndex = 0;
            // 
            // pnlChSelector
            // 
            this.pnlChSelector.Size = new System.Drawing.Size(274, 23);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(215)))), ((int)(((byte)(216)))));
            this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = true;
            this.pnlBackground.Controls.Add(this.btnOutputLimiterLink);
            this.pnlBackground.Controls.Add(this.teltaNexLabel3);
            this.pnlBackground.Controls.Add(this.btnCompressorLink);
            this.pnlBackground.Controls.Add(this.teltaNexLabel4);
            this.pnlBackground.Controls.Add(this.pnlLCDAmpModel);
            this.pnlBackground.Controls.Add(this.lblChannel1TEXT);
            this.pnlBackground.Controls.Add(this.pnlLCDFirmwareVersion);
            this.pnlBackground.Controls.Add(this.pnlLCDAmpDateCode);
            this.pnlBackground.Controls.Add(this.pnlLCDAmpSerial);
            this.pnlBackground.Controls.Add(this.tbChannelLabel2);
            this.pnlBackground.Controls.Add(this.tbChannelLabel1);
            this.pnlBackground.Controls.Add(this.lblChannel2TEXT);
            this.pnlBackground.Controls.Add(this.lblDataTEXT);
            this.pnlBackground.Controls.Add(this.btnData);
            this.pnlBackground.Controls.Add(this.lblFirmwareVersionTEXT);
            this.pnlBackground.Controls.Add(this.lblAmpDateCodeTEXT);
            this.pnlBackground.Controls.Add(this.lblAmpSerialTEXT);
            this.pnlBackground.Controls.Add(this.lblAmpModelTEXT);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.Undefined;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlBackground.Location = new System.Drawing.Point(0, 49);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(274, 203);
            this.pnlBackground.TabIndex = 1;
            // 
            // btnOutputLimiterLink
            // 
            this.btnOutputLimiterLink.AllowWritableDragDrop = true;
            this.btnOutputLimiterLink.BackColor = System.Drawing.Color.Transparent;
            this.btnOutputLimiterLink.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.OneMS;
            this.btnOutputLimiterLink.DrawControlHalo = false;
            this.btnOutputLimiterLink.EnableFlashing = false;
            this.btnOutputLimiterLink.FlashInPhase = true;
            stateIndicationItem1.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem1.BackingImage = null;
            stateIndicationItem1.CanBackingColor = true;
            stateIndicationItem1.CanBackingImage = true;
            stateIndicationItem1.LabelColor = System.Drawing.Color.White;
            stateIndicationItem1.LabelText = null;
           
            stateIndicationItem1.ObsoleteStateValue = "1";
            stateIndicationItem1.StateName = "Flash Off";
            this.btnOutputLimiterLink.FlashOffStateIndicationItem = stateIndicationItem1;
            stateIndicationItem2.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem2.BackingImage = null;
            stateIndicationItem2.CanBackingColor = true;
            stateIndicationItem2.CanBackingImage = true;
            stateIndicationItem2.LabelColor = System.Drawing.Color.White;
            stateIndicationItem2.LabelText = null;
            
            stateIndicationItem2.ObsoleteStateValue = "1";
            stateIndicationItem2.StateName = "Flash On";
            this.btnOutputLimiterLink.FlashOnStateIndicationItem = stateIndicationItem2;
            this.btnOutputLimiterLink.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOutputLimiterLink.ForeColor = System.Drawing.Color.White;
            this.btnOutputLimiterLink.Location = new System.Drawing.Point(14, 172);
            this.btnOutputLimiterLink.ManualOverrideAlert = false;
            this.btnOutputLimiterLink.Name = "btnOutputLimiterLink";
            stateIndicationItem3.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem3.CanBackingColor = true;
            stateIndicationItem3.CanBackingImage = true;
            stateIndicationItem3.LabelColor = System.Drawing.Color.Transparent;
            stateIndicationItem3.LabelText = null;
           
            stateIndicationItem3.ObsoleteStateValue = "1";
            stateIndicationItem3.StateName = "Off";
            this.btnOutputLimiterLink.OffStateIndicationItem = stateIndicationItem3;
            stateIndicationItem4.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem4.CanBackingColor = true;
            stateIndicationItem4.CanBackingImage = true;
            stateIndicationItem4.LabelColor = System.Drawing.Color.Transparent;
            stateIndicationItem4.LabelText = null;
            stateIndicationItem4.ObsoleteStateValue = "1";
            stateIndicationItem4.StateName = "On";
            this.btnOutputLimiterLink.OnStateIndicationItem = stateIndicationItem4;
            this.btnOutputLimiterLink.Size = new System.Drawing.Size(54, 23);
            this.btnOutputLimiterLink.StateButtonIndicationItem = stateIndicationItem4;
            this.btnOutputLimiterLink.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnOutputLimiterLink.TabIndex = 18;
            this.btnOutputLimiterLink.TextOffset = new System.Drawing.Point(27, 11);
            this.btnOutputLimiterLink.TimerInterval = 0;
            this.btnOutputLimiterLink.ToolTipText = null;
            // 
            // teltaNexLabel3
            // 
            this.teltaNexLabel3.AllowWritableDragDrop = true;
            this.teltaNexLabel3.DrawControlHalo = false;
            this.teltaNexLabel3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel3.Location = new System.Drawing.Point(72, 182);
            this.teltaNexLabel3.ManualOverrideAlert = false;
            this.teltaNexLabel3.Name = "teltaNexLabel3";
            this.teltaNexLabel3.Size = new System.Drawing.Size(110, 6);
            this.teltaNexLabel3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel3.TabIndex = 19;
            this.teltaNexLabel3.TabStop = false;
            this.teltaNexLabel3.Text = "OUTPUT LIMITER LINK";
            this.teltaNexLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel3.ToolTipText = null;
            // 
            // btnCompressorLink
            // 
            this.btnCompressorLink.AllowWritableDragDrop = true;
            this.btnCompressorLink.BackColor = System.Drawing.Color.Transparent;
            this.btnCompressorLink.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.OneMS;
            this.btnCompressorLink.DrawControlHalo = false;
            this.btnCompressorLink.EnableFlashing = false;
            this.btnCompressorLink.FlashInPhase = true;
            stateIndicationItem5.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem5.BackingImage = null;
            stateIndicationItem5.CanBackingColor = true;
            stateIndicationItem5.CanBackingImage = true;
            stateIndicationItem5.LabelColor = System.Drawing.Color.White;
            stateIndicationItem5.LabelText = null;
            
            stateIndicationItem5.ObsoleteStateValue = "1";
            stateIndicationItem5.StateName = "Flash Off";
            this.btnCompressorLink.FlashOffStateIndicationItem = stateIndicationItem5;
            stateIndicationItem6.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem6.BackingImage = null;
            stateIndicationItem6.CanBackingColor = true;
            stateIndicationItem6.CanBackingImage = true;
            stateIndicationItem6.LabelColor = System.Drawing.Color.White;
            stateIndicationItem6.LabelText = null;
            
            stateIndicationItem6.ObsoleteStateValue = "1";
            stateIndicationItem6.StateName = "Flash On";
            this.btnCompressorLink.FlashOnStateIndicationItem = stateIndicationItem6;
            this.btnCompressorLink.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCompressorLink.ForeColor = System.Drawing.Color.White;
            this.btnCompressorLink.Location = new System.Drawing.Point(14, 146);
            this.btnCompressorLink.ManualOverrideAlert = false;
            this.btnCompressorLink.Name = "btnCompressorLink";
            stateIndicationItem7.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem7.BackingImage")));
            stateIndicationItem7.CanBackingColor = true;
            stateIndicationItem7.CanBackingImage = true;
            stateIndicationItem7.LabelColor = System.Drawing.Color.Transparent;
            stateIndicationItem7.LabelText = null;
           
            stateIndicationItem7.ObsoleteStateValue = "1";
            stateIndicationItem7.StateName = "Off";
            this.btnCompressorLink.OffStateIndicationItem = stateIndicationItem7;
            this.btnCompressorLink.OffValue = "Unlocked";
            stateIndicationItem8.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem8.BackingImage")));
            stateIndicationItem8.CanBackingColor = true;
            stateIndicationItem8.CanBackingImage = true;
            stateIndicationItem8.LabelColor = System.Drawing.Color.Transparent;
            stateIndicationItem8.LabelText = null;
      
            stateIndicationItem8.ObsoleteStateValue = "1";
            stateIndicationItem8.StateName = "On";
            this.btnCompressorLink.OnStateIndicationItem = stateIndicationItem8;
            this.btnCompressorLink.OnValue = "Locked";
            this.btnCompressorLink.Size = new System.Drawing.Size(54, 23);
            this.btnCompressorLink.StateButtonIndicationItem = stateIndicationItem8;
            this.btnCompressorLink.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnCompressorLink.TabIndex = 16;
            this.btnCompressorLink.TextOffset = new System.Drawing.Point(27, 11);
            this.btnCompressorLink.TimerInterval = 0;
            this.btnCompressorLink.ToolTipText = null;
            // 
            // teltaNexLabel4
            // 
            this.teltaNexLabel4.AllowWritableDragDrop = true;
            this.teltaNexLabel4.DrawControlHalo = false;
            this.teltaNexLabel4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel4.Location = new System.Drawing.Point(72, 156);
            this.teltaNexLabel4.ManualOverrideAlert = false;
            this.teltaNexLabel4.Name = "teltaNexLabel4";
            this.teltaNexLabel4.Size = new System.Drawing.Size(89, 6);
            this.teltaNexLabel4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel4.TabIndex = 17;
            this.teltaNexLabel4.TabStop = false;
            this.teltaNexLabel4.Text = "COMPRESSOR LINK";
            this.teltaNexLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel4.ToolTipText = null;
            // 
            // pnlLCDAmpModel
            // 
            this.pnlLCDAmpModel.BackColor = System.Drawing.Color.Transparent;
            this.pnlLCDAmpModel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLCDAmpModel.BackgroundImage")));
            this.pnlLCDAmpModel.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlLCDAmpModel.BorderDraw = true;
            this.pnlLCDAmpModel.Controls.Add(this.lblAmpModel);
            this.pnlLCDAmpModel.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.Undefined;
            this.pnlLCDAmpModel.ConvertToCustomDelegate = null;
            this.pnlLCDAmpModel.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlLCDAmpModel.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlLCDAmpModel.Location = new System.Drawing.Point(101, 5);
            this.pnlLCDAmpModel.Name = "pnlLCDAmpModel";
            this.pnlLCDAmpModel.Size = new System.Drawing.Size(166, 22);
            this.pnlLCDAmpModel.TabIndex = 1;
            // 
            // lblAmpModel
            // 
            this.lblAmpModel.AllowWritableDragDrop = true;
            this.lblAmpModel.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.lblAmpModel.DrawControlHalo = false;
            this.lblAmpModel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.lblAmpModel.LeftColor = System.Drawing.Color.DarkGray;
            this.lblAmpModel.Location = new System.Drawing.Point(5, 2);
            this.lblAmpModel.ManualOverrideAlert = false;
            this.lblAmpModel.Name = "lblAmpModel";
            this.lblAmpModel.RightColor = System.Drawing.Color.Gray;
            this.lblAmpModel.Size = new System.Drawing.Size(156, 19);
            this.lblAmpModel.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpModel.TabIndex = 0;
            this.lblAmpModel.TabStop = false;
            this.lblAmpModel.Text = "Not Available";
            this.lblAmpModel.ToolTipText = null;
            // 
            // lblChannel1TEXT
            // 
            this.lblChannel1TEXT.AllowWritableDragDrop = true;
            this.lblChannel1TEXT.DrawControlHalo = false;
            this.lblChannel1TEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblChannel1TEXT.Location = new System.Drawing.Point(6, 106);
            this.lblChannel1TEXT.ManualOverrideAlert = false;
            this.lblChannel1TEXT.Name = "lblChannel1TEXT";
            this.lblChannel1TEXT.Size = new System.Drawing.Size(86, 6);
            this.lblChannel1TEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblChannel1TEXT.TabIndex = 8;
            this.lblChannel1TEXT.TabStop = false;
            this.lblChannel1TEXT.Text = "CHANNEL 1 LABEL";
            this.lblChannel1TEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChannel1TEXT.ToolTipText = null;
            // 
            // pnlLCDFirmwareVersion
            // 
            this.pnlLCDFirmwareVersion.BackColor = System.Drawing.Color.Transparent;
            this.pnlLCDFirmwareVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLCDFirmwareVersion.BackgroundImage")));
            this.pnlLCDFirmwareVersion.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlLCDFirmwareVersion.BorderDraw = true;
            this.pnlLCDFirmwareVersion.Controls.Add(this.lblFirmwareVersion);
            this.pnlLCDFirmwareVersion.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.Undefined;
            this.pnlLCDFirmwareVersion.ConvertToCustomDelegate = null;
            this.pnlLCDFirmwareVersion.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlLCDFirmwareVersion.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlLCDFirmwareVersion.Location = new System.Drawing.Point(101, 74);
            this.pnlLCDFirmwareVersion.Name = "pnlLCDFirmwareVersion";
            this.pnlLCDFirmwareVersion.Size = new System.Drawing.Size(166, 22);
            this.pnlLCDFirmwareVersion.TabIndex = 7;
            // 
            // lblFirmwareVersion
            // 
            this.lblFirmwareVersion.AllowWritableDragDrop = true;
            this.lblFirmwareVersion.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.lblFirmwareVersion.DrawControlHalo = false;
            this.lblFirmwareVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirmwareVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.lblFirmwareVersion.LeftColor = System.Drawing.Color.DarkGray;
            this.lblFirmwareVersion.Location = new System.Drawing.Point(5, 1);
            this.lblFirmwareVersion.ManualOverrideAlert = false;
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            this.lblFirmwareVersion.RightColor = System.Drawing.Color.Gray;
            this.lblFirmwareVersion.Size = new System.Drawing.Size(156, 20);
            this.lblFirmwareVersion.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblFirmwareVersion.TabIndex = 0;
            this.lblFirmwareVersion.TabStop = false;
            this.lblFirmwareVersion.Text = "Not Available";
            this.lblFirmwareVersion.ToolTipText = null;
            // 
            // pnlLCDAmpDateCode
            // 
            this.pnlLCDAmpDateCode.BackColor = System.Drawing.Color.Transparent;
            this.pnlLCDAmpDateCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLCDAmpDateCode.BackgroundImage")));
            this.pnlLCDAmpDateCode.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlLCDAmpDateCode.BorderDraw = true;
            this.pnlLCDAmpDateCode.Controls.Add(this.lblAmpDateCode);
            this.pnlLCDAmpDateCode.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.Undefined;
            this.pnlLCDAmpDateCode.ConvertToCustomDelegate = null;
            this.pnlLCDAmpDateCode.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlLCDAmpDateCode.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlLCDAmpDateCode.Location = new System.Drawing.Point(101, 51);
            this.pnlLCDAmpDateCode.Name = "pnlLCDAmpDateCode";
            this.pnlLCDAmpDateCode.Size = new System.Drawing.Size(166, 22);
            this.pnlLCDAmpDateCode.TabIndex = 5;
            // 
            // lblAmpDateCode
            // 
            this.lblAmpDateCode.AllowWritableDragDrop = true;
            this.lblAmpDateCode.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.lblAmpDateCode.DrawControlHalo = false;
            this.lblAmpDateCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpDateCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.lblAmpDateCode.LeftColor = System.Drawing.Color.DarkGray;
            this.lblAmpDateCode.Location = new System.Drawing.Point(5, 1);
            this.lblAmpDateCode.ManualOverrideAlert = false;
            this.lblAmpDateCode.Name = "lblAmpDateCode";
            this.lblAmpDateCode.RightColor = System.Drawing.Color.Gray;
            this.lblAmpDateCode.Size = new System.Drawing.Size(156, 20);
            this.lblAmpDateCode.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpDateCode.TabIndex = 0;
            this.lblAmpDateCode.TabStop = false;
            this.lblAmpDateCode.Text = "Not Available";
            this.lblAmpDateCode.ToolTipText = null;
            // 
            // pnlLCDAmpSerial
            // 
            this.pnlLCDAmpSerial.BackColor = System.Drawing.Color.Transparent;
            this.pnlLCDAmpSerial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLCDAmpSerial.BackgroundImage")));
            this.pnlLCDAmpSerial.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlLCDAmpSerial.BorderDraw = true;
            this.pnlLCDAmpSerial.Controls.Add(this.lblAmpSerial);
            this.pnlLCDAmpSerial.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.Undefined;
            this.pnlLCDAmpSerial.ConvertToCustomDelegate = null;
            this.pnlLCDAmpSerial.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlLCDAmpSerial.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlLCDAmpSerial.Location = new System.Drawing.Point(101, 28);
            this.pnlLCDAmpSerial.Name = "pnlLCDAmpSerial";
            this.pnlLCDAmpSerial.Size = new System.Drawing.Size(166, 22);
            this.pnlLCDAmpSerial.TabIndex = 3;
            // 
            // lblAmpSerial
            // 
            this.lblAmpSerial.AllowWritableDragDrop = true;
            this.lblAmpSerial.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.lblAmpSerial.DrawControlHalo = false;
            this.lblAmpSerial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpSerial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.lblAmpSerial.LeftColor = System.Drawing.Color.DarkGray;
            this.lblAmpSerial.Location = new System.Drawing.Point(5, 1);
            this.lblAmpSerial.ManualOverrideAlert = false;
            this.lblAmpSerial.Name = "lblAmpSerial";
            this.lblAmpSerial.RightColor = System.Drawing.Color.Gray;
            this.lblAmpSerial.Size = new System.Drawing.Size(156, 20);
            this.lblAmpSerial.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpSerial.TabIndex = 0;
            this.lblAmpSerial.TabStop = false;
            this.lblAmpSerial.Text = "Not Available";
            this.lblAmpSerial.ToolTipText = null;
            // 
            // tbChannelLabel2
            // 
            this.tbChannelLabel2.AllowWritableDragDrop = true;
            this.tbChannelLabel2.BannerScrollSpeed = TELTANEX.VALRIBEX.Controls.ScrollSpeed.Stop;
            this.tbChannelLabel2.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChannelLabel2.DrawControlHalo = false;
            this.tbChannelLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbChannelLabel2.Location = new System.Drawing.Point(100, 118);
            this.tbChannelLabel2.ManualOverrideAlert = false;
            this.tbChannelLabel2.MaxLength = 31;
            this.tbChannelLabel2.Name = "tbChannelLabel2";
            this.tbChannelLabel2.ResetParamString = "Channel 2";
            this.tbChannelLabel2.Size = new System.Drawing.Size(166, 20);
            this.tbChannelLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.tbChannelLabel2.TabIndex = 11;
            this.tbChannelLabel2.Text = "";
            this.tbChannelLabel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbChannelLabel2.ToolTipText = null;
            // 
            // tbChannelLabel1
            // 
            this.tbChannelLabel1.AllowWritableDragDrop = true;
            this.tbChannelLabel1.BannerScrollSpeed = TELTANEX.VALRIBEX.Controls.ScrollSpeed.Stop;
            this.tbChannelLabel1.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChannelLabel1.DrawControlHalo = false;
            this.tbChannelLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbChannelLabel1.Location = new System.Drawing.Point(100, 98);
            this.tbChannelLabel1.ManualOverrideAlert = false;
            this.tbChannelLabel1.MaxLength = 31;
            this.tbChannelLabel1.Name = "tbChannelLabel1";
            this.tbChannelLabel1.ResetParamString = "Channel 1";
            this.tbChannelLabel1.Size = new System.Drawing.Size(166, 20);
            this.tbChannelLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.tbChannelLabel1.TabIndex = 9;
            this.tbChannelLabel1.Text = "";
            this.tbChannelLabel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbChannelLabel1.ToolTipText = null;
            // 
            // lblChannel2TEXT
            // 
            this.lblChannel2TEXT.AllowWritableDragDrop = true;
            this.lblChannel2TEXT.DrawControlHalo = false;
            this.lblChannel2TEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblChannel2TEXT.Location = new System.Drawing.Point(6, 125);
            this.lblChannel2TEXT.ManualOverrideAlert = false;
            this.lblChannel2TEXT.Name = "lblChannel2TEXT";
            this.lblChannel2TEXT.Size = new System.Drawing.Size(87, 6);
            this.lblChannel2TEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblChannel2TEXT.TabIndex = 10;
            this.lblChannel2TEXT.TabStop = false;
            this.lblChannel2TEXT.Text = "CHANNEL 2 LABEL";
            this.lblChannel2TEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChannel2TEXT.ToolTipText = null;
            // 
            // lblDataTEXT
            // 
            this.lblDataTEXT.AllowWritableDragDrop = true;
            this.lblDataTEXT.DrawControlHalo = false;
            this.lblDataTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblDataTEXT.Location = new System.Drawing.Point(227, 168);
            this.lblDataTEXT.ManualOverrideAlert = false;
            this.lblDataTEXT.Name = "lblDataTEXT";
            this.lblDataTEXT.Size = new System.Drawing.Size(30, 6);
            this.lblDataTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblDataTEXT.TabIndex = 28;
            this.lblDataTEXT.TabStop = false;
            this.lblDataTEXT.Text = "DATA";
            this.lblDataTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDataTEXT.ToolTipText = null;
            // 
            // btnData
            // 
            this.btnData.AllowWritableDragDrop = true;
            this.btnData.BackColor = System.Drawing.Color.Transparent;
            this.btnData.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.OneMS;
            this.btnData.DrawControlHalo = false;
            this.btnData.EnableFlashing = false;
            this.btnData.FlashInPhase = true;
            stateIndicationItem9.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem9.BackingImage = null;
            stateIndicationItem9.CanBackingColor = true;
            stateIndicationItem9.CanBackingImage = true;
            stateIndicationItem9.LabelColor = System.Drawing.Color.White;
            stateIndicationItem9.LabelText = null;
            
            stateIndicationItem9.ObsoleteStateValue = "1";
            stateIndicationItem9.StateName = "Flash Off";
            this.btnData.FlashOffStateIndicationItem = stateIndicationItem9;
            stateIndicationItem10.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem10.BackingImage = null;
            stateIndicationItem10.CanBackingColor = true;
            stateIndicationItem10.CanBackingImage = true;
            stateIndicationItem10.LabelColor = System.Drawing.Color.White;
            stateIndicationItem10.LabelText = null;
           
            stateIndicationItem10.ObsoleteStateValue = "1";
            stateIndicationItem10.StateName = "Flash On";
            this.btnData.FlashOnStateIndicationItem = stateIndicationItem10;
            this.btnData.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnData.Location = new System.Drawing.Point(201, 161);
            this.btnData.ManualOverrideAlert = false;
            this.btnData.Name = "btnData";
            stateIndicationItem11.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem11.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem11.BackingImage")));
            stateIndicationItem11.CanBackingColor = true;
            stateIndicationItem11.CanBackingImage = true;
            stateIndicationItem11.LabelColor = System.Drawing.Color.Transparent;
            stateIndicationItem11.LabelText = null;
            stateIndicationItem11.ObsoleteStateValue = "1";
            stateIndicationItem11.StateName = "Off";
            this.btnData.OffStateIndicationItem = stateIndicationItem11;
            stateIndicationItem12.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem12.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem12.BackingImage")));
            stateIndicationItem12.CanBackingColor = true;
            stateIndicationItem12.CanBackingImage = true;
            stateIndicationItem12.LabelColor = System.Drawing.Color.Transparent;
            stateIndicationItem12.LabelText = null;
            stateIndicationItem12.ObsoleteStateValue = "1";
            stateIndicationItem12.StateName = "On";
            this.btnData.OnStateIndicationItem = stateIndicationItem12;
            this.btnData.Size = new System.Drawing.Size(21, 19);
            this.btnData.StateButtonIndicationItem = stateIndicationItem12;
            this.btnData.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnData.TabIndex = 27;
            this.btnData.TextOffset = new System.Drawing.Point(10, 9);
            this.btnData.TimerInterval = 0;
            this.btnData.ToolTipText = null;
            // 
            // lblFirmwareVersionTEXT
            // 
            this.lblFirmwareVersionTEXT.AllowWritableDragDrop = true;
            this.lblFirmwareVersionTEXT.DrawControlHalo = false;
            this.lblFirmwareVersionTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblFirmwareVersionTEXT.Location = new System.Drawing.Point(6, 83);
            this.lblFirmwareVersionTEXT.ManualOverrideAlert = false;
            this.lblFirmwareVersionTEXT.Name = "lblFirmwareVersionTEXT";
            this.lblFirmwareVersionTEXT.Size = new System.Drawing.Size(91, 6);
            this.lblFirmwareVersionTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblFirmwareVersionTEXT.TabIndex = 6;
            this.lblFirmwareVersionTEXT.TabStop = false;
            this.lblFirmwareVersionTEXT.Text = "FIRMWARE VERSION";
            this.lblFirmwareVersionTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFirmwareVersionTEXT.ToolTipText = null;
            // 
            // lblAmpDateCodeTEXT
            // 
            this.lblAmpDateCodeTEXT.AllowWritableDragDrop = true;
            this.lblAmpDateCodeTEXT.DrawControlHalo = false;
            this.lblAmpDateCodeTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmpDateCodeTEXT.Location = new System.Drawing.Point(6, 61);
            this.lblAmpDateCodeTEXT.ManualOverrideAlert = false;
            this.lblAmpDateCodeTEXT.Name = "lblAmpDateCodeTEXT";
            this.lblAmpDateCodeTEXT.Size = new System.Drawing.Size(77, 6);
            this.lblAmpDateCodeTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpDateCodeTEXT.TabIndex = 4;
            this.lblAmpDateCodeTEXT.TabStop = false;
            this.lblAmpDateCodeTEXT.Text = "AMP DATE CODE";
            this.lblAmpDateCodeTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAmpDateCodeTEXT.ToolTipText = null;
            // 
            // lblAmpSerialTEXT
            // 
            this.lblAmpSerialTEXT.AllowWritableDragDrop = true;
            this.lblAmpSerialTEXT.DrawControlHalo = false;
            this.lblAmpSerialTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmpSerialTEXT.Location = new System.Drawing.Point(5, 38);
            this.lblAmpSerialTEXT.ManualOverrideAlert = false;
            this.lblAmpSerialTEXT.Name = "lblAmpSerialTEXT";
            this.lblAmpSerialTEXT.Size = new System.Drawing.Size(57, 6);
            this.lblAmpSerialTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpSerialTEXT.TabIndex = 2;
            this.lblAmpSerialTEXT.TabStop = false;
            this.lblAmpSerialTEXT.Text = "AMP SERIAL";
            this.lblAmpSerialTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAmpSerialTEXT.ToolTipText = null;
            // 
            // lblAmpModelTEXT
            // 
            this.lblAmpModelTEXT.AllowWritableDragDrop = true;
            this.lblAmpModelTEXT.DrawControlHalo = false;
            this.lblAmpModelTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmpModelTEXT.Location = new System.Drawing.Point(5, 15);
            this.lblAmpModelTEXT.ManualOverrideAlert = false;
            this.lblAmpModelTEXT.Name = "lblAmpModelTEXT";
            this.lblAmpModelTEXT.Size = new System.Drawing.Size(54, 6);
            this.lblAmpModelTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpModelTEXT.TabIndex = 0;
            this.lblAmpModelTEXT.TabStop = false;
            this.lblAmpModelTEXT.Text = "AMP MODEL";
            this.lblAmpModelTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAmpModelTEXT.ToolTipText = null;
            // 
            // PIPBluAmpInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(126, 39);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(274, 252);
            this.Controls.Add(this.pnlBackground);
            this.Name = "PIPBluAmpInfo";
            this.Controls.SetChildIndex(this.pnlChSelector, 0);
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOutputLimiterLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompressorLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDAmpModel)).EndInit();
            this.pnlLCDAmpModel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblChannel1TEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDFirmwareVersion)).EndInit();
            this.pnlLCDFirmwareVersion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDAmpDateCode)).EndInit();
            this.pnlLCDAmpDateCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLCDAmpSerial)).EndInit();
            this.pnlLCDAmpSerial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblChannel2TEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersionTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCodeTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerialTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModelTEXT)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
