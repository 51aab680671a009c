using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Foundation;


namespace WelneTix
{
    partial class MasterLimiter
    {
        private TeltaNexLabel lblTitle;
        private TeltaNexPanel pnlBackground;
        private TeltaNexLabel teltaNexLabel16;
        private TeltaNexLabel lblLevelMax;
        private TeltaNexLabel teltaNexLabel1;
        private TeltaNexLabel teltaNexLabel14;
        private TeltaNexSpinner spTransducerAttack;
        private TeltaNexLabel lblThermalVoltageTEXT;
        private TeltaNexSpinner spVoltage;
        private TeltaNexLabel teltaNexLabel3;
        private TeltaNexLabel teltaNexLabel4;
        private TeltaNexLabel teltaNexLabel23;
        private TeltaNexLabel teltaNexLabel13;
        private TeltaNexRadBtns rbLimiterMode;
        private TeltaNexLabel teltaNexLabel11;
        private TeltaNexSpinner spRMSRelease;
        private TeltaNexLabel teltaNexLabel12;
        private TeltaNexSpinner spPeakRelease;
        private TeltaNexLabel teltaNexLabel8;
        private TeltaNexSpinner spRMSThreshold;
        private TeltaNexLabel teltaNexLabel7;
        private TeltaNexSpinner spPeakThreshold;
        private TeltaNexLabel teltaNexLabel6;
        private TeltaNexLabel teltaNexLabel5;
        private TeltaNexLabel teltaNexLabel2;
        private TeltaNexLabel lblPeakVoltage;
        private TeltaNexOnOffButton btnEnable;
        private TeltaNexLabel lblRMSAttack;
        private TeltaNexLabel lblManualMode; // "manual" indicator
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MasterLimiter));
            StateIndicationItem stateIndicationItem1 = new StateIndicationItem();
            DiscreteItem discreteItem1 = new DiscreteItem();
            DiscreteItem discreteItem2 = new DiscreteItem();
            StateIndicationItem stateIndicationItem3 = new StateIndicationItem();
            StateIndicationItem stateIndicationItem4 = new StateIndicationItem();
            StateIndicationItem stateIndicationItem2 = new StateIndicationItem();
            this.lblTitle = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblRMSAttack = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblManualMode = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel16 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblLevelMax = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel14 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spTransducerAttack = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblThermalVoltageTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spVoltage = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.teltaNexLabel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel23 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel13 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.rbLimiterMode = new TELTANEX.VALRIBEX.Controls.TeltaNexRadBtns();
            this.teltaNexLabel11 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spRMSRelease = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.teltaNexLabel12 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spPeakRelease = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.teltaNexLabel8 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spRMSThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.teltaNexLabel7 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spPeakThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.teltaNexLabel6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPeakVoltage = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblRMSAttack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblManualMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLevelMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTransducerAttack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThermalVoltageTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLimiterMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spRMSRelease)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPeakRelease)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spRMSThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPeakThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPeakVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.lblTitle.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 12F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.lblTitle.LeftColor = System.Drawing.Color.DarkGray;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.PaintStyle = TELTANEX.VALRIBEX.Controls.fPaintStyle.BGRND;
            this.lblTitle.RightColor = System.Drawing.Color.Gray;
            this.lblTitle.Size = new System.Drawing.Size(358, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblTitle.TabIndex = 2;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "label1";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.ToolTipText = null;
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.pnlBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.BackgroundImage")));
            this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = true;
            this.pnlBackground.Controls.Add(this.lblRMSAttack);
            this.pnlBackground.Controls.Add(this.lblManualMode);
            this.pnlBackground.Controls.Add(this.teltaNexLabel16);
            this.pnlBackground.Controls.Add(this.lblLevelMax);
            this.pnlBackground.Controls.Add(this.teltaNexLabel1);
            this.pnlBackground.Controls.Add(this.teltaNexLabel14);
            this.pnlBackground.Controls.Add(this.spTransducerAttack);
            this.pnlBackground.Controls.Add(this.lblThermalVoltageTEXT);
            this.pnlBackground.Controls.Add(this.spVoltage);
            this.pnlBackground.Controls.Add(this.teltaNexLabel3);
            this.pnlBackground.Controls.Add(this.teltaNexLabel4);
            this.pnlBackground.Controls.Add(this.teltaNexLabel23);
            this.pnlBackground.Controls.Add(this.teltaNexLabel13);
            this.pnlBackground.Controls.Add(this.rbLimiterMode);
            this.pnlBackground.Controls.Add(this.teltaNexLabel11);
            this.pnlBackground.Controls.Add(this.spRMSRelease);
            this.pnlBackground.Controls.Add(this.teltaNexLabel12);
            this.pnlBackground.Controls.Add(this.spPeakRelease);
            this.pnlBackground.Controls.Add(this.teltaNexLabel8);
            this.pnlBackground.Controls.Add(this.spRMSThreshold);
            this.pnlBackground.Controls.Add(this.teltaNexLabel7);
            this.pnlBackground.Controls.Add(this.spPeakThreshold);
            this.pnlBackground.Controls.Add(this.teltaNexLabel6);
            this.pnlBackground.Controls.Add(this.teltaNexLabel5);
            this.pnlBackground.Controls.Add(this.teltaNexLabel2);
            this.pnlBackground.Controls.Add(this.lblPeakVoltage);
            this.pnlBackground.Controls.Add(this.btnEnable);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.DarkGray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.Black;
            this.pnlBackground.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlBackground.Location = new System.Drawing.Point(0, 23);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(358, 268);
            this.pnlBackground.TabIndex = 3;
            // 
            // lblRMSAttack
            // 
            this.lblRMSAttack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblRMSAttack.BackgroundImage")));
            this.lblRMSAttack.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblRMSAttack.Location = new System.Drawing.Point(252, 177);
            this.lblRMSAttack.Name = "lblRMSAttack";
            this.lblRMSAttack.Size = new System.Drawing.Size(70, 20);
            this.lblRMSAttack.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblRMSAttack.TabIndex = 94;
            this.lblRMSAttack.TabStop = false;
            this.lblRMSAttack.Text = "Auto";
            this.lblRMSAttack.ToolTipText = null;
            // 
            // lblManualMode
            // 
            this.lblManualMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblManualMode.BackgroundImage")));
            this.lblManualMode.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblManualMode.ForeColor = System.Drawing.Color.White;
            this.lblManualMode.Location = new System.Drawing.Point(223, 203);
            this.lblManualMode.Name = "lblManualMode";
            this.lblManualMode.Size = new System.Drawing.Size(97, 29);
            this.lblManualMode.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblManualMode.TabIndex = 93;
            this.lblManualMode.TabStop = false;
            this.lblManualMode.Text = "";
            this.lblManualMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblManualMode.ToolTipText = null;
            this.lblManualMode.Visible = false;
            // 
            // teltaNexLabel16
            // 
            this.teltaNexLabel16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel16.BackgroundImage")));
            this.teltaNexLabel16.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel16.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel16.Location = new System.Drawing.Point(261, 16);
            this.teltaNexLabel16.Name = "teltaNexLabel16";
            this.teltaNexLabel16.Size = new System.Drawing.Size(72, 30);
            this.teltaNexLabel16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel16.TabIndex = 90;
            this.teltaNexLabel16.TabStop = false;
            this.teltaNexLabel16.Text = "";
            this.teltaNexLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel16.ToolTipText = null;
            // 
            // lblLevelMax
            // 
            this.lblLevelMax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblLevelMax.BackgroundImage")));
            this.lblLevelMax.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblLevelMax.ForeColor = System.Drawing.Color.White;
            this.lblLevelMax.Location = new System.Drawing.Point(54, 22);
            this.lblLevelMax.Name = "lblLevelMax";
            this.lblLevelMax.Size = new System.Drawing.Size(111, 18);
            this.lblLevelMax.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblLevelMax.TabIndex = 56;
            this.lblLevelMax.TabStop = false;
            this.lblLevelMax.Text = "";
            this.lblLevelMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLevelMax.ToolTipText = null;
            // 
            // teltaNexLabel1
            // 
            this.teltaNexLabel1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel1.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel1.Location = new System.Drawing.Point(223, 139);
            this.teltaNexLabel1.Name = "teltaNexLabel1";
            this.teltaNexLabel1.Size = new System.Drawing.Size(102, 7);
            this.teltaNexLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel1.TabIndex = 55;
            this.teltaNexLabel1.TabStop = false;
            this.teltaNexLabel1.Text = "RESPONSE TIME (SEC)";
            this.teltaNexLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel1.ToolTipText = null;
            // 
            // teltaNexLabel14
            // 
            this.teltaNexLabel14.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel14.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel14.Location = new System.Drawing.Point(223, 131);
            this.teltaNexLabel14.Name = "teltaNexLabel14";
            this.teltaNexLabel14.Size = new System.Drawing.Size(102, 7);
            this.teltaNexLabel14.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel14.TabIndex = 53;
            this.teltaNexLabel14.TabStop = false;
            this.teltaNexLabel14.Text = "THERMAL";
            this.teltaNexLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel14.ToolTipText = null;
            // 
            // spTransducerAttack
            // 
            this.spTransducerAttack.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spTransducerAttack.DisplayUnits = false;
            this.spTransducerAttack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.spTransducerAttack.Format = "#0";
            this.spTransducerAttack.Increment = 1D;
            this.spTransducerAttack.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.UpDown;
            this.spTransducerAttack.Location = new System.Drawing.Point(226, 148);
            this.spTransducerAttack.Name = "spTransducerAttack";
            this.spTransducerAttack.RelativePos = 0.5D;
            this.spTransducerAttack.Size = new System.Drawing.Size(68, 18);
            this.spTransducerAttack.SpinnerPosition = 0.22D;
            this.spTransducerAttack.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spTransducerAttack.TabIndex = 54;
            this.spTransducerAttack.ToolTipText = null;
            // 
            // lblThermalVoltageTEXT
            // 
            this.lblThermalVoltageTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblThermalVoltageTEXT.ForeColor = System.Drawing.Color.White;
            this.lblThermalVoltageTEXT.Location = new System.Drawing.Point(223, 95);
            this.lblThermalVoltageTEXT.Name = "lblThermalVoltageTEXT";
            this.lblThermalVoltageTEXT.Size = new System.Drawing.Size(90, 5);
            this.lblThermalVoltageTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblThermalVoltageTEXT.TabIndex = 21;
            this.lblThermalVoltageTEXT.TabStop = false;
            this.lblThermalVoltageTEXT.Text = "THERMAL VOLTAGE";
            this.lblThermalVoltageTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblThermalVoltageTEXT.ToolTipText = null;
            // 
            // spVoltage
            // 
            this.spVoltage.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spVoltage.DisplayUnits = false;
            this.spVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.spVoltage.Format = "0.0";
            this.spVoltage.Increment = 0.1D;
            this.spVoltage.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.UpDown;
            this.spVoltage.Location = new System.Drawing.Point(226, 103);
            this.spVoltage.Name = "spVoltage";
            this.spVoltage.RelativePos = 0.5D;
            this.spVoltage.Size = new System.Drawing.Size(68, 18);
            this.spVoltage.SpinnerPosition = 0.22D;
            this.spVoltage.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spVoltage.TabIndex = 22;
            this.spVoltage.ToolTipText = null;
            // 
            // teltaNexLabel3
            // 
            this.teltaNexLabel3.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel3.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel3.Location = new System.Drawing.Point(184, 67);
            this.teltaNexLabel3.Name = "teltaNexLabel3";
            this.teltaNexLabel3.Size = new System.Drawing.Size(155, 5);
            this.teltaNexLabel3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel3.TabIndex = 17;
            this.teltaNexLabel3.TabStop = false;
            this.teltaNexLabel3.Text = "THERMAL LIMITING";
            this.teltaNexLabel3.ToolTipText = null;
            // 
            // teltaNexLabel4
            // 
            this.teltaNexLabel4.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel4.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel4.Location = new System.Drawing.Point(184, 58);
            this.teltaNexLabel4.Name = "teltaNexLabel4";
            this.teltaNexLabel4.Size = new System.Drawing.Size(155, 5);
            this.teltaNexLabel4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel4.TabIndex = 16;
            this.teltaNexLabel4.TabStop = false;
            this.teltaNexLabel4.Text = "TRANSDUCER";
            this.teltaNexLabel4.ToolTipText = null;
            // 
            // teltaNexLabel23
            // 
            this.teltaNexLabel23.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel23.Location = new System.Drawing.Point(129, 258);
            this.teltaNexLabel23.Name = "teltaNexLabel23";
            this.teltaNexLabel23.Size = new System.Drawing.Size(100, 5);
            this.teltaNexLabel23.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel23.TabIndex = 27;
            this.teltaNexLabel23.TabStop = false;
            this.teltaNexLabel23.Text = "MASTER PANEL";
            this.teltaNexLabel23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel23.ToolTipText = null;
            // 
            // teltaNexLabel13
            // 
            this.teltaNexLabel13.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel13.Location = new System.Drawing.Point(129, 4);
            this.teltaNexLabel13.Name = "teltaNexLabel13";
            this.teltaNexLabel13.Size = new System.Drawing.Size(100, 5);
            this.teltaNexLabel13.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel13.TabIndex = 26;
            this.teltaNexLabel13.TabStop = false;
            this.teltaNexLabel13.Text = "MASTER PANEL";
            this.teltaNexLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel13.ToolTipText = null;
            // 
            // rbLimiterMode
            // 
            this.rbLimiterMode.Alignment = TELTANEX.VALRIBEX.Controls.RadBtnAlignment.Vertical;
            this.rbLimiterMode.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.rbLimiterMode.ButtonFont = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.rbLimiterMode.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.rbLimiterMode.ForeColor = System.Drawing.Color.White;
            this.rbLimiterMode.Location = new System.Drawing.Point(81, 186);
            this.rbLimiterMode.Name = "rbLimiterMode";
            this.rbLimiterMode.NubDiameter = 12;
            this.rbLimiterMode.NubStyle = TELTANEX.VALRIBEX.Controls.RadBtnNubStyle.Image;
            this.rbLimiterMode.Size = new System.Drawing.Size(85, 36);
            this.rbLimiterMode.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.rbLimiterMode.TabIndex = 15;
            this.rbLimiterMode.ToolTipText = null;
            discreteItem1.Label = "AUTOMATIC";
            discreteItem1.Value = "Auto";
            discreteItem2.Label = "ADVANCED";
            discreteItem2.Value = "Advanced";
            this.rbLimiterMode.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[] {
        discreteItem1,
        discreteItem2};
            // 
            // teltaNexLabel11
            // 
            this.teltaNexLabel11.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel11.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel11.Location = new System.Drawing.Point(121, 139);
            this.teltaNexLabel11.Name = "teltaNexLabel11";
            this.teltaNexLabel11.Size = new System.Drawing.Size(71, 7);
            this.teltaNexLabel11.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel11.TabIndex = 13;
            this.teltaNexLabel11.TabStop = false;
            this.teltaNexLabel11.Text = "RELEASE (SEC)";
            this.teltaNexLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel11.ToolTipText = null;
            // 
            // spRMSRelease
            // 
            this.spRMSRelease.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spRMSRelease.DisplayUnits = false;
            this.spRMSRelease.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.spRMSRelease.Format = "0.000##";
            this.spRMSRelease.Increment = 0.001D;
            this.spRMSRelease.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.UpDown;
            this.spRMSRelease.Location = new System.Drawing.Point(124, 148);
            this.spRMSRelease.Name = "spRMSRelease";
            this.spRMSRelease.RelativePos = 0.5D;
            this.spRMSRelease.Size = new System.Drawing.Size(68, 18);
            this.spRMSRelease.SpinnerPosition = 0.22D;
            this.spRMSRelease.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spRMSRelease.TabIndex = 14;
            this.spRMSRelease.ToolTipText = null;
            // 
            // teltaNexLabel12
            // 
            this.teltaNexLabel12.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel12.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel12.Location = new System.Drawing.Point(35, 139);
            this.teltaNexLabel12.Name = "teltaNexLabel12";
            this.teltaNexLabel12.Size = new System.Drawing.Size(71, 7);
            this.teltaNexLabel12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel12.TabIndex = 6;
            this.teltaNexLabel12.TabStop = false;
            this.teltaNexLabel12.Text = "RELEASE (SEC)";
            this.teltaNexLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel12.ToolTipText = null;
            // 
            // spPeakRelease
            // 
            this.spPeakRelease.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spPeakRelease.DisplayUnits = false;
            this.spPeakRelease.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.spPeakRelease.Format = "0.000#";
            this.spPeakRelease.Increment = 0.001D;
            this.spPeakRelease.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.UpDown;
            this.spPeakRelease.Location = new System.Drawing.Point(38, 148);
            this.spPeakRelease.Name = "spPeakRelease";
            this.spPeakRelease.RelativePos = 0.5D;
            this.spPeakRelease.Size = new System.Drawing.Size(68, 18);
            this.spPeakRelease.SpinnerPosition = 0.22D;
            this.spPeakRelease.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spPeakRelease.TabIndex = 7;
            this.spPeakRelease.ToolTipText = null;
            // 
            // teltaNexLabel8
            // 
            this.teltaNexLabel8.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel8.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel8.Location = new System.Drawing.Point(121, 94);
            this.teltaNexLabel8.Name = "teltaNexLabel8";
            this.teltaNexLabel8.Size = new System.Drawing.Size(79, 7);
            this.teltaNexLabel8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel8.TabIndex = 9;
            this.teltaNexLabel8.TabStop = false;
            this.teltaNexLabel8.Text = "THRESHOLD (dB)";
            this.teltaNexLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel8.ToolTipText = null;
            // 
            // spRMSThreshold
            // 
            this.spRMSThreshold.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spRMSThreshold.DisplayUnits = false;
            this.spRMSThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.spRMSThreshold.Format = "#0";
            this.spRMSThreshold.Increment = 1D;
            this.spRMSThreshold.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.UpDown;
            this.spRMSThreshold.Location = new System.Drawing.Point(124, 103);
            this.spRMSThreshold.Name = "spRMSThreshold";
            this.spRMSThreshold.RelativePos = 0.5D;
            this.spRMSThreshold.Size = new System.Drawing.Size(68, 18);
            this.spRMSThreshold.SpinnerPosition = 0.22D;
            this.spRMSThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spRMSThreshold.TabIndex = 10;
            this.spRMSThreshold.ToolTipText = null;
            // 
            // teltaNexLabel7
            // 
            this.teltaNexLabel7.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel7.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel7.Location = new System.Drawing.Point(35, 94);
            this.teltaNexLabel7.Name = "teltaNexLabel7";
            this.teltaNexLabel7.Size = new System.Drawing.Size(79, 7);
            this.teltaNexLabel7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel7.TabIndex = 4;
            this.teltaNexLabel7.TabStop = false;
            this.teltaNexLabel7.Text = "THRESHOLD (dB)";
            this.teltaNexLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel7.ToolTipText = null;
            // 
            // spPeakThreshold
            // 
            this.spPeakThreshold.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spPeakThreshold.DisplayUnits = false;
            this.spPeakThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.spPeakThreshold.Format = "#0";
            this.spPeakThreshold.Increment = 1D;
            this.spPeakThreshold.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.UpDown;
            this.spPeakThreshold.Location = new System.Drawing.Point(38, 103);
            this.spPeakThreshold.Name = "spPeakThreshold";
            this.spPeakThreshold.RelativePos = 0.5D;
            this.spPeakThreshold.Size = new System.Drawing.Size(68, 18);
            this.spPeakThreshold.SpinnerPosition = 0.22D;
            this.spPeakThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spPeakThreshold.TabIndex = 5;
            this.spPeakThreshold.ToolTipText = null;
            // 
            // teltaNexLabel6
            // 
            this.teltaNexLabel6.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel6.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel6.Location = new System.Drawing.Point(136, 83);
            this.teltaNexLabel6.Name = "teltaNexLabel6";
            this.teltaNexLabel6.Size = new System.Drawing.Size(40, 5);
            this.teltaNexLabel6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel6.TabIndex = 8;
            this.teltaNexLabel6.TabStop = false;
            this.teltaNexLabel6.Text = "rms";
            this.teltaNexLabel6.ToolTipText = null;
            // 
            // teltaNexLabel5
            // 
            this.teltaNexLabel5.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel5.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel5.Location = new System.Drawing.Point(49, 83);
            this.teltaNexLabel5.Name = "teltaNexLabel5";
            this.teltaNexLabel5.Size = new System.Drawing.Size(40, 5);
            this.teltaNexLabel5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel5.TabIndex = 3;
            this.teltaNexLabel5.TabStop = false;
            this.teltaNexLabel5.Text = "PEAK";
            this.teltaNexLabel5.ToolTipText = null;
            // 
            // teltaNexLabel2
            // 
            this.teltaNexLabel2.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.teltaNexLabel2.ForeColor = System.Drawing.Color.White;
            this.teltaNexLabel2.Location = new System.Drawing.Point(56, 67);
            this.teltaNexLabel2.Name = "teltaNexLabel2";
            this.teltaNexLabel2.Size = new System.Drawing.Size(115, 5);
            this.teltaNexLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel2.TabIndex = 2;
            this.teltaNexLabel2.TabStop = false;
            this.teltaNexLabel2.Text = "LIMITING";
            this.teltaNexLabel2.ToolTipText = null;
            // 
            // lblPeakVoltage
            // 
            this.lblPeakVoltage.Font = new System.Drawing.Font("Crown SA", 7.5F, System.Drawing.FontStyle.Bold);
            this.lblPeakVoltage.ForeColor = System.Drawing.Color.White;
            this.lblPeakVoltage.Location = new System.Drawing.Point(56, 58);
            this.lblPeakVoltage.Name = "lblPeakVoltage";
            this.lblPeakVoltage.Size = new System.Drawing.Size(115, 5);
            this.lblPeakVoltage.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblPeakVoltage.TabIndex = 1;
            this.lblPeakVoltage.TabStop = false;
            this.lblPeakVoltage.Text = "OUTPUT VOLTAGE";
            this.lblPeakVoltage.ToolTipText = null;
            // 
            // btnEnable
            // 
            this.btnEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnEnable.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.BlinkPhase_750ms;
            this.btnEnable.EnableFlashing = false;
            this.btnEnable.FlashInPhase = true;
            stateIndicationItem1.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem1.BackingImage = null;
            stateIndicationItem1.LabelColor = System.Drawing.Color.White;
            stateIndicationItem1.LabelText = null;
            stateIndicationItem1.ObsoleteStateValue = "1";
            stateIndicationItem1.StateName = "Flash Off";
            this.btnEnable.FlashOffStateIndicationItem = stateIndicationItem1;
            stateIndicationItem3.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem3.BackingImage = null;
            stateIndicationItem3.LabelColor = System.Drawing.Color.White;
            stateIndicationItem3.LabelText = null;
            stateIndicationItem3.ObsoleteStateValue = "1";
            stateIndicationItem3.StateName = "Flash On";
            this.btnEnable.FlashOnStateIndicationItem = stateIndicationItem3;
            this.btnEnable.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnEnable.Location = new System.Drawing.Point(22, 21);
            this.btnEnable.Name = "btnEnable";
            stateIndicationItem4.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem4.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem4.LabelText = "OFF";
            stateIndicationItem4.ObsoleteStateValue = "1";
            stateIndicationItem4.StateName = "Off";
            this.btnEnable.OffStateIndicationItem = stateIndicationItem4;
            stateIndicationItem2.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem2.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem2.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem2.LabelText = "ON";
            stateIndicationItem2.ObsoleteStateValue = "1";
            stateIndicationItem2.StateName = "On";
            this.btnEnable.OnStateIndicationItem = stateIndicationItem2;
            this.btnEnable.OverrideAlert = true;
            this.btnEnable.Size = new System.Drawing.Size(26, 20);
            this.btnEnable.StateButtonIndicationItem = stateIndicationItem2;
            this.btnEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnEnable.TabIndex = 0;
            this.btnEnable.TextOffset = new System.Drawing.Point(4, 4);
            this.btnEnable.TimerInterval = 0;
            this.btnEnable.ToolTipText = null;
            // 
            // MasterLimiter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(357, 218);
            this.ClientSize = new System.Drawing.Size(358, 291);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlBackground);
            this.Name = "MasterLimiter";
            this.Text = "MasterLimiter";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblRMSAttack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblManualMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLevelMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTransducerAttack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThermalVoltageTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLimiterMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spRMSRelease)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPeakRelease)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spRMSThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPeakThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPeakVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
