namespace WelneTix
{
    partial class AmbientLeveler
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmbientLeveler));
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg1 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg2 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem1 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem2 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem3 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem4 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem5 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem6 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem7 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem8 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg3 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg4 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem9 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem10 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem11 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem12 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg5 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg6 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem13 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem14 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem15 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem16 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem17 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem18 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem19 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem20 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg7 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg8 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.pnlCH2 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.ilForcedOff2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.lblForceOff2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmGain2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.gmGainReduction2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.teltaNexTickMarker2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.gmInputRouterRMS2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.lblMin4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSec2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnForce2 = new TELTANEX.VALRIBEX.Controls.TeltaNexMomentaryButton();
            this.lblGain4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblGain5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblMin2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblGain6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblMax2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.tmMinMax2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.lblGapForcePeriod2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spGapForcePeriod2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblSenseDelay2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spSenseDelay2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblExpansionRatio2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spExpansionRatio2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.btnEnable2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.slProgramGapThreshold2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.slAmbientSenseThreshold2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.teltaNexLabel13 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmbientLeveler2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblForce2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblStatus2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.ilStatus2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.tmLevels2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.lblProgram2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblGap2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblThreshold4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpOutputTEXT2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmbient2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmOutput2 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.lblSense2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblThreshold3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel26 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel27 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.slGainMin2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.slGainMax2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.teltaNexLabel28 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel29 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblLink = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnLink = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.pnlCH1 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.ilForcedOff1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.lblForceOff1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmInputRouterRMS1 = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.gmGain = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.lblGain = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmGainReduction = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.teltaNexTickMarker1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.lblMin1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblSec = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnForce = new TELTANEX.VALRIBEX.Controls.TeltaNexMomentaryButton();
            this.lblGain2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblMin = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblGain3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblMax = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.tmMinMax = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.lblGapForcePeriod = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spGapForcePeriod = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblSenseDelay = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spSenseDelay = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.lblExpansionRatio = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.spExpansionRatio = new TELTANEX.VALRIBEX.Controls.TeltaNexSpinner();
            this.btnEnable = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.slProgramGapThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.slAmbientSenseThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.lbldB = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmbientLeveler = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblForce = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblStatus = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.ilStatus = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            this.tmLevels = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.lblProgram = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblGap = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblThreshold2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpOutputTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmbient = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.gmOutput = new TELTANEX.VALRIBEX.Controls.TeltaNexGradMeter();
            this.lblSense = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblThreshold = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.slGainMin = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.slGainMax = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.teltaNexLabel25 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel24 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblMode = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.cbMode = new TELTANEX.VALRIBEX.Controls.TeltaNexComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCH2)).BeginInit();
            this.pnlCH2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ilForcedOff2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForceOff2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGain2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGainReduction2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmInputRouterRMS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSec2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForce2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMax2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmMinMax2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGapForcePeriod2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spGapForcePeriod2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSenseDelay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSenseDelay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpansionRatio2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spExpansionRatio2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slProgramGapThreshold2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slAmbientSenseThreshold2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbientLeveler2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForce2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmLevels2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGap2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpOutputTEXT2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbient2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSense2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMin2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMax2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCH1)).BeginInit();
            this.pnlCH1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ilForcedOff1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForceOff1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmInputRouterRMS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGainReduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmMinMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGapForcePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spGapForcePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSenseDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSenseDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpansionRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spExpansionRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slProgramGapThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slAmbientSenseThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbldB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbientLeveler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpOutputTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMode)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(654, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.pnlBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.BackgroundImage")));
            this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = true;
            this.pnlBackground.Controls.Add(this.pnlCH2);
            this.pnlBackground.Controls.Add(this.lblLink);
            this.pnlBackground.Controls.Add(this.btnLink);
            this.pnlBackground.Controls.Add(this.pnlCH1);
            this.pnlBackground.Controls.Add(this.lblMode);
            this.pnlBackground.Controls.Add(this.cbMode);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlBackground.Location = new System.Drawing.Point(0, 23);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(654, 334);
            this.pnlBackground.TabIndex = 0;
            // 
            // pnlCH2
            // 
            this.pnlCH2.BackColor = System.Drawing.Color.Transparent;
            this.pnlCH2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlCH2.BorderDraw = true;
            this.pnlCH2.Controls.Add(this.ilForcedOff2);
            this.pnlCH2.Controls.Add(this.lblForceOff2);
            this.pnlCH2.Controls.Add(this.gmGain2);
            this.pnlCH2.Controls.Add(this.gmGainReduction2);
            this.pnlCH2.Controls.Add(this.teltaNexTickMarker2);
            this.pnlCH2.Controls.Add(this.gmInputRouterRMS2);
            this.pnlCH2.Controls.Add(this.lblMin4);
            this.pnlCH2.Controls.Add(this.lblSec2);
            this.pnlCH2.Controls.Add(this.btnForce2);
            this.pnlCH2.Controls.Add(this.lblGain4);
            this.pnlCH2.Controls.Add(this.lblGain5);
            this.pnlCH2.Controls.Add(this.lblMin2);
            this.pnlCH2.Controls.Add(this.lblGain6);
            this.pnlCH2.Controls.Add(this.lblMax2);
            this.pnlCH2.Controls.Add(this.tmMinMax2);
            this.pnlCH2.Controls.Add(this.lblGapForcePeriod2);
            this.pnlCH2.Controls.Add(this.spGapForcePeriod2);
            this.pnlCH2.Controls.Add(this.lblSenseDelay2);
            this.pnlCH2.Controls.Add(this.spSenseDelay2);
            this.pnlCH2.Controls.Add(this.lblExpansionRatio2);
            this.pnlCH2.Controls.Add(this.spExpansionRatio2);
            this.pnlCH2.Controls.Add(this.btnEnable2);
            this.pnlCH2.Controls.Add(this.slProgramGapThreshold2);
            this.pnlCH2.Controls.Add(this.slAmbientSenseThreshold2);
            this.pnlCH2.Controls.Add(this.teltaNexLabel13);
            this.pnlCH2.Controls.Add(this.lblAmbientLeveler2);
            this.pnlCH2.Controls.Add(this.lblForce2);
            this.pnlCH2.Controls.Add(this.lblStatus2);
            this.pnlCH2.Controls.Add(this.ilStatus2);
            this.pnlCH2.Controls.Add(this.tmLevels2);
            this.pnlCH2.Controls.Add(this.lblProgram2);
            this.pnlCH2.Controls.Add(this.lblGap2);
            this.pnlCH2.Controls.Add(this.lblThreshold4);
            this.pnlCH2.Controls.Add(this.lblAmpOutputTEXT2);
            this.pnlCH2.Controls.Add(this.lblAmbient2);
            this.pnlCH2.Controls.Add(this.gmOutput2);
            this.pnlCH2.Controls.Add(this.lblSense2);
            this.pnlCH2.Controls.Add(this.lblThreshold3);
            this.pnlCH2.Controls.Add(this.teltaNexLabel26);
            this.pnlCH2.Controls.Add(this.teltaNexLabel27);
            this.pnlCH2.Controls.Add(this.slGainMin2);
            this.pnlCH2.Controls.Add(this.slGainMax2);
            this.pnlCH2.Controls.Add(this.teltaNexLabel28);
            this.pnlCH2.Controls.Add(this.teltaNexLabel29);
            this.pnlCH2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlCH2.ConvertToCustomDelegate = null;
            this.pnlCH2.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlCH2.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlCH2.Location = new System.Drawing.Point(333, 10);
            this.pnlCH2.Name = "pnlCH2";
            this.pnlCH2.Size = new System.Drawing.Size(313, 292);
            this.pnlCH2.TabIndex = 76;
            // 
            // ilForcedOff2
            // 
            this.ilForcedOff2.Location = new System.Drawing.Point(234, 5);
            minMaxImg1.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.yellowLED_OFF_9x7));
            minMaxImg1.MaxString = "0";
            minMaxImg1.MinString = "0";
            minMaxImg2.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.yellowLED_ON_9x7));
            minMaxImg2.MaxString = "1";
            minMaxImg2.MinString = "1";
            this.ilForcedOff2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg1,
        minMaxImg2};
            this.ilForcedOff2.Name = "ilForcedOff2";
            this.ilForcedOff2.Size = new System.Drawing.Size(9, 7);
            this.ilForcedOff2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilForcedOff2.TabIndex = 89;
            this.ilForcedOff2.TabStop = false;
            this.ilForcedOff2.ToolTipText = null;
            // 
            // lblForceOff2
            // 
            this.lblForceOff2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblForceOff2.ForeColor = System.Drawing.Color.White;
            this.lblForceOff2.Location = new System.Drawing.Point(245, 5);
            this.lblForceOff2.Name = "lblForceOff2";
            this.lblForceOff2.Size = new System.Drawing.Size(58, 7);
            this.lblForceOff2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblForceOff2.TabIndex = 88;
            this.lblForceOff2.TabStop = false;
            this.lblForceOff2.Text = "FORCED OFF";
            this.lblForceOff2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblForceOff2.ToolTipText = null;
            // 
            // gmGain2
            // 
            this.gmGain2.BackColor = System.Drawing.Color.Black;
            this.gmGain2.BackColor1 = System.Drawing.Color.Black;
            this.gmGain2.BackColor2 = System.Drawing.Color.Gray;
            this.gmGain2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmGain2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmGain2.HighColor = System.Drawing.Color.Lime;
            this.gmGain2.Location = new System.Drawing.Point(150, 149);
            this.gmGain2.MaxValue = 20D;
            this.gmGain2.MidColor = System.Drawing.Color.Lime;
            this.gmGain2.MinValue = 0D;
            this.gmGain2.Name = "gmGain2";
            this.gmGain2.PeakColor = System.Drawing.Color.Lime;
            this.gmGain2.Size = new System.Drawing.Size(10, 63);
            this.gmGain2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmGain2.TabIndex = 84;
            this.gmGain2.TabStop = false;
            this.gmGain2.ToolTipText = null;
            // 
            // gmGainReduction2
            // 
            this.gmGainReduction2.BackColor = System.Drawing.Color.Black;
            this.gmGainReduction2.BackColor1 = System.Drawing.Color.Black;
            this.gmGainReduction2.BackColor2 = System.Drawing.Color.Gray;
            this.gmGainReduction2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmGainReduction2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmGainReduction2.GainReduction = true;
            this.gmGainReduction2.HighColor = System.Drawing.Color.Red;
            this.gmGainReduction2.Location = new System.Drawing.Point(151, 213);
            this.gmGainReduction2.LowColor = System.Drawing.Color.Red;
            this.gmGainReduction2.MaxValue = 0D;
            this.gmGainReduction2.MidColor = System.Drawing.Color.Red;
            this.gmGainReduction2.MinValue = -100D;
            this.gmGainReduction2.Name = "gmGainReduction2";
            this.gmGainReduction2.Orientation = TELTANEX.VALRIBEX.Controls.MeterOrientation.y_up;
            this.gmGainReduction2.PeakColor = System.Drawing.Color.Red;
            this.gmGainReduction2.Size = new System.Drawing.Size(10, 63);
            this.gmGainReduction2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmGainReduction2.TabIndex = 85;
            this.gmGainReduction2.TabStop = false;
            this.gmGainReduction2.ToolTipText = null;
            // 
            // teltaNexTickMarker2
            // 
            this.teltaNexTickMarker2.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Left;
            this.teltaNexTickMarker2.DisplayLabels = true;
            this.teltaNexTickMarker2.DisplayTicks = true;
            this.teltaNexTickMarker2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.teltaNexTickMarker2.ForeColor = System.Drawing.Color.White;
            this.teltaNexTickMarker2.HighMargin = 2;
            this.teltaNexTickMarker2.LabelOffset = 2;
            this.teltaNexTickMarker2.LeftMargin = 0;
            this.teltaNexTickMarker2.Location = new System.Drawing.Point(161, 143);
            this.teltaNexTickMarker2.LowMargin = 4;
            this.teltaNexTickMarker2.MajorTickColor = System.Drawing.Color.White;
            this.teltaNexTickMarker2.MajorTickCount = 5;
            this.teltaNexTickMarker2.MajorTickLength = 6;
            this.teltaNexTickMarker2.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Horizontal;
            this.teltaNexTickMarker2.MinorSplit = true;
            this.teltaNexTickMarker2.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.teltaNexTickMarker2.MinorTickCount = 4;
            this.teltaNexTickMarker2.MinorTickLength = 4;
            this.teltaNexTickMarker2.Name = "teltaNexTickMarker2";
            this.teltaNexTickMarker2.RightMargin = 0;
            this.teltaNexTickMarker2.Size = new System.Drawing.Size(30, 154);
            this.teltaNexTickMarker2.TabIndex = 86;
            this.teltaNexTickMarker2.TabStop = false;
            this.teltaNexTickMarker2.TickLabels = new string[] {
        "20",
        "10",
        "0",
        "10",
        "20"};
            this.teltaNexTickMarker2.TickThickness = 1;
            this.teltaNexTickMarker2.ToolTipText = null;
            // 
            // gmInputRouterRMS2
            // 
            this.gmInputRouterRMS2.BackColor = System.Drawing.Color.Black;
            this.gmInputRouterRMS2.BackColor1 = System.Drawing.Color.Black;
            this.gmInputRouterRMS2.BackColor2 = System.Drawing.Color.Gray;
            this.gmInputRouterRMS2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmInputRouterRMS2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputRouterRMS2.HighColor = System.Drawing.Color.Lime;
            this.gmInputRouterRMS2.Location = new System.Drawing.Point(105, 101);
            this.gmInputRouterRMS2.MaxValue = 0D;
            this.gmInputRouterRMS2.MidColor = System.Drawing.Color.Lime;
            this.gmInputRouterRMS2.MinValue = -80D;
            this.gmInputRouterRMS2.Name = "gmInputRouterRMS2";
            this.gmInputRouterRMS2.PeakColor = System.Drawing.Color.Lime;
            this.gmInputRouterRMS2.Size = new System.Drawing.Size(10, 151);
            this.gmInputRouterRMS2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputRouterRMS2.TabIndex = 80;
            this.gmInputRouterRMS2.TabStop = false;
            this.gmInputRouterRMS2.ToolTipText = null;
            // 
            // lblMin4
            // 
            this.lblMin4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblMin4.ForeColor = System.Drawing.Color.White;
            this.lblMin4.Location = new System.Drawing.Point(280, 118);
            this.lblMin4.Name = "lblMin4";
            this.lblMin4.Size = new System.Drawing.Size(28, 7);
            this.lblMin4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblMin4.TabIndex = 79;
            this.lblMin4.TabStop = false;
            this.lblMin4.Text = "(MIN)";
            this.lblMin4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMin4.ToolTipText = null;
            // 
            // lblSec2
            // 
            this.lblSec2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSec2.ForeColor = System.Drawing.Color.White;
            this.lblSec2.Location = new System.Drawing.Point(280, 83);
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Size = new System.Drawing.Size(28, 7);
            this.lblSec2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSec2.TabIndex = 78;
            this.lblSec2.TabStop = false;
            this.lblSec2.Text = "(SEC)";
            this.lblSec2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSec2.ToolTipText = null;
            // 
            // btnForce2
            // 
            this.btnForce2.BackColor = System.Drawing.Color.Transparent;
            this.btnForce2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.High;
            this.btnForce2.EnableFlashing = false;
            this.btnForce2.FlashInPhase = true;
            stateIndicationItem1.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem1.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem1.BackingImage")));
            stateIndicationItem1.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem1.LabelText = null;
            stateIndicationItem1.ObsoleteStateValue = "1";
            stateIndicationItem1.StateName = "Flash Off";
            this.btnForce2.FlashOffStateIndicationItem = stateIndicationItem1;
            stateIndicationItem2.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem2.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem2.BackingImage")));
            stateIndicationItem2.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem2.LabelText = null;
            stateIndicationItem2.ObsoleteStateValue = "1";
            stateIndicationItem2.StateName = "Flash On";
            this.btnForce2.FlashOnStateIndicationItem = stateIndicationItem2;
            this.btnForce2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForce2.Location = new System.Drawing.Point(4, 26);
            this.btnForce2.Name = "btnForce2";
            stateIndicationItem3.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem3.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem3.LabelText = "OFF";
            stateIndicationItem3.ObsoleteStateValue = "1";
            stateIndicationItem3.StateName = "Off";
            this.btnForce2.OffStateIndicationItem = stateIndicationItem3;
            stateIndicationItem4.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem4.LabelColor = System.Drawing.Color.SaddleBrown;
            stateIndicationItem4.LabelText = "ON";
            stateIndicationItem4.ObsoleteStateValue = "1";
            stateIndicationItem4.StateName = "On";
            this.btnForce2.OnStateIndicationItem = stateIndicationItem4;
            this.btnForce2.Size = new System.Drawing.Size(26, 20);
            this.btnForce2.StateButtonIndicationItem = stateIndicationItem4;
            this.btnForce2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnForce2.TabIndex = 76;
            this.btnForce2.TextOffset = new System.Drawing.Point(4, 4);
            this.btnForce2.ToolTipText = null;
            // 
            // lblGain4
            // 
            this.lblGain4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGain4.ForeColor = System.Drawing.Color.White;
            this.lblGain4.Location = new System.Drawing.Point(150, 137);
            this.lblGain4.Name = "lblGain4";
            this.lblGain4.Size = new System.Drawing.Size(28, 7);
            this.lblGain4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGain4.TabIndex = 77;
            this.lblGain4.TabStop = false;
            this.lblGain4.Text = "GAIN";
            this.lblGain4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGain4.ToolTipText = null;
            // 
            // lblGain5
            // 
            this.lblGain5.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGain5.ForeColor = System.Drawing.Color.White;
            this.lblGain5.Location = new System.Drawing.Point(179, 261);
            this.lblGain5.Name = "lblGain5";
            this.lblGain5.Size = new System.Drawing.Size(28, 7);
            this.lblGain5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGain5.TabIndex = 73;
            this.lblGain5.TabStop = false;
            this.lblGain5.Text = "GAIN";
            this.lblGain5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblGain5.ToolTipText = null;
            // 
            // lblMin2
            // 
            this.lblMin2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblMin2.ForeColor = System.Drawing.Color.White;
            this.lblMin2.Location = new System.Drawing.Point(180, 269);
            this.lblMin2.Name = "lblMin2";
            this.lblMin2.Size = new System.Drawing.Size(28, 7);
            this.lblMin2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblMin2.TabIndex = 74;
            this.lblMin2.TabStop = false;
            this.lblMin2.Text = "MIN";
            this.lblMin2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMin2.ToolTipText = null;
            // 
            // lblGain6
            // 
            this.lblGain6.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGain6.ForeColor = System.Drawing.Color.White;
            this.lblGain6.Location = new System.Drawing.Point(265, 148);
            this.lblGain6.Name = "lblGain6";
            this.lblGain6.Size = new System.Drawing.Size(28, 7);
            this.lblGain6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGain6.TabIndex = 71;
            this.lblGain6.TabStop = false;
            this.lblGain6.Text = "GAIN";
            this.lblGain6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGain6.ToolTipText = null;
            // 
            // lblMax2
            // 
            this.lblMax2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblMax2.ForeColor = System.Drawing.Color.White;
            this.lblMax2.Location = new System.Drawing.Point(265, 156);
            this.lblMax2.Name = "lblMax2";
            this.lblMax2.Size = new System.Drawing.Size(28, 7);
            this.lblMax2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblMax2.TabIndex = 72;
            this.lblMax2.TabStop = false;
            this.lblMax2.Text = "MAX";
            this.lblMax2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMax2.ToolTipText = null;
            // 
            // tmMinMax2
            // 
            this.tmMinMax2.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Right;
            this.tmMinMax2.DisplayLabels = true;
            this.tmMinMax2.DisplayTicks = true;
            this.tmMinMax2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.tmMinMax2.ForeColor = System.Drawing.Color.White;
            this.tmMinMax2.HighMargin = 2;
            this.tmMinMax2.LabelOffset = 2;
            this.tmMinMax2.LeftMargin = 0;
            this.tmMinMax2.Location = new System.Drawing.Point(221, 143);
            this.tmMinMax2.LowMargin = 4;
            this.tmMinMax2.MajorTickColor = System.Drawing.Color.White;
            this.tmMinMax2.MajorTickCount = 5;
            this.tmMinMax2.MajorTickLength = 6;
            this.tmMinMax2.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Horizontal;
            this.tmMinMax2.MinorSplit = true;
            this.tmMinMax2.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmMinMax2.MinorTickCount = 4;
            this.tmMinMax2.MinorTickLength = 4;
            this.tmMinMax2.Name = "tmMinMax2";
            this.tmMinMax2.RightMargin = 0;
            this.tmMinMax2.Size = new System.Drawing.Size(30, 154);
            this.tmMinMax2.TabIndex = 66;
            this.tmMinMax2.TabStop = false;
            this.tmMinMax2.TickLabels = new string[] {
        "20",
        "10",
        "0",
        "10",
        "20"};
            this.tmMinMax2.TickThickness = 1;
            this.tmMinMax2.ToolTipText = null;
            // 
            // lblGapForcePeriod2
            // 
            this.lblGapForcePeriod2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGapForcePeriod2.ForeColor = System.Drawing.Color.White;
            this.lblGapForcePeriod2.Location = new System.Drawing.Point(194, 102);
            this.lblGapForcePeriod2.Name = "lblGapForcePeriod2";
            this.lblGapForcePeriod2.Size = new System.Drawing.Size(90, 7);
            this.lblGapForcePeriod2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGapForcePeriod2.TabIndex = 65;
            this.lblGapForcePeriod2.TabStop = false;
            this.lblGapForcePeriod2.Text = "GAP FORCE PERIOD";
            this.lblGapForcePeriod2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGapForcePeriod2.ToolTipText = null;
            // 
            // spGapForcePeriod2
            // 
            this.spGapForcePeriod2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spGapForcePeriod2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spGapForcePeriod2.Format = "0";
            this.spGapForcePeriod2.Increment = 1D;
            this.spGapForcePeriod2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.spGapForcePeriod2.Location = new System.Drawing.Point(197, 111);
            this.spGapForcePeriod2.Name = "spGapForcePeriod2";
            this.spGapForcePeriod2.RelativePos = 0.5D;
            this.spGapForcePeriod2.Size = new System.Drawing.Size(80, 20);
            this.spGapForcePeriod2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spGapForcePeriod2.TabIndex = 64;
            this.spGapForcePeriod2.ToolTipText = null;
            // 
            // lblSenseDelay2
            // 
            this.lblSenseDelay2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSenseDelay2.ForeColor = System.Drawing.Color.White;
            this.lblSenseDelay2.Location = new System.Drawing.Point(194, 67);
            this.lblSenseDelay2.Name = "lblSenseDelay2";
            this.lblSenseDelay2.Size = new System.Drawing.Size(90, 7);
            this.lblSenseDelay2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSenseDelay2.TabIndex = 61;
            this.lblSenseDelay2.TabStop = false;
            this.lblSenseDelay2.Text = "SENSE DELAY";
            this.lblSenseDelay2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSenseDelay2.ToolTipText = null;
            // 
            // spSenseDelay2
            // 
            this.spSenseDelay2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spSenseDelay2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spSenseDelay2.Format = "0.0";
            this.spSenseDelay2.Increment = 0.1D;
            this.spSenseDelay2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.spSenseDelay2.Location = new System.Drawing.Point(197, 76);
            this.spSenseDelay2.Name = "spSenseDelay2";
            this.spSenseDelay2.RelativePos = 0.5D;
            this.spSenseDelay2.Size = new System.Drawing.Size(80, 20);
            this.spSenseDelay2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spSenseDelay2.TabIndex = 60;
            this.spSenseDelay2.ToolTipText = null;
            // 
            // lblExpansionRatio2
            // 
            this.lblExpansionRatio2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblExpansionRatio2.ForeColor = System.Drawing.Color.White;
            this.lblExpansionRatio2.Location = new System.Drawing.Point(194, 32);
            this.lblExpansionRatio2.Name = "lblExpansionRatio2";
            this.lblExpansionRatio2.Size = new System.Drawing.Size(90, 7);
            this.lblExpansionRatio2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblExpansionRatio2.TabIndex = 59;
            this.lblExpansionRatio2.TabStop = false;
            this.lblExpansionRatio2.Text = "EXPANSION RATIO";
            this.lblExpansionRatio2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExpansionRatio2.ToolTipText = null;
            // 
            // spExpansionRatio2
            // 
            this.spExpansionRatio2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spExpansionRatio2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spExpansionRatio2.Format = "0.0";
            this.spExpansionRatio2.Increment = 0.1D;
            this.spExpansionRatio2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.spExpansionRatio2.Location = new System.Drawing.Point(197, 41);
            this.spExpansionRatio2.Name = "spExpansionRatio2";
            this.spExpansionRatio2.RelativePos = 0.5D;
            this.spExpansionRatio2.Size = new System.Drawing.Size(80, 20);
            this.spExpansionRatio2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spExpansionRatio2.TabIndex = 58;
            this.spExpansionRatio2.ToolTipText = null;
            // 
            // btnEnable2
            // 
            this.btnEnable2.BackColor = System.Drawing.Color.Transparent;
            this.btnEnable2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.High;
            this.btnEnable2.EnableFlashing = false;
            this.btnEnable2.FlashInPhase = true;
            stateIndicationItem5.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem5.BackingImage = null;
            stateIndicationItem5.LabelColor = System.Drawing.Color.White;
            stateIndicationItem5.LabelText = null;
            stateIndicationItem5.ObsoleteStateValue = "1";
            stateIndicationItem5.StateName = "Flash Off";
            this.btnEnable2.FlashOffStateIndicationItem = stateIndicationItem5;
            stateIndicationItem6.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem6.BackingImage = null;
            stateIndicationItem6.LabelColor = System.Drawing.Color.White;
            stateIndicationItem6.LabelText = null;
            stateIndicationItem6.ObsoleteStateValue = "1";
            stateIndicationItem6.StateName = "Flash On";
            this.btnEnable2.FlashOnStateIndicationItem = stateIndicationItem6;
            this.btnEnable2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnable2.Location = new System.Drawing.Point(4, 4);
            this.btnEnable2.Name = "btnEnable2";
            stateIndicationItem7.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem7.BackingImage")));
            stateIndicationItem7.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem7.LabelText = "OFF";
            stateIndicationItem7.ObsoleteStateValue = "1";
            stateIndicationItem7.StateName = "Off";
            this.btnEnable2.OffStateIndicationItem = stateIndicationItem7;
            stateIndicationItem8.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem8.BackingImage")));
            stateIndicationItem8.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem8.LabelText = "ON";
            stateIndicationItem8.ObsoleteStateValue = "1";
            stateIndicationItem8.StateName = "On";
            this.btnEnable2.OnStateIndicationItem = stateIndicationItem8;
            this.btnEnable2.Size = new System.Drawing.Size(26, 20);
            this.btnEnable2.StateButtonIndicationItem = stateIndicationItem8;
            this.btnEnable2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnEnable2.TabIndex = 7;
            this.btnEnable2.TextOffset = new System.Drawing.Point(4, 4);
            this.btnEnable2.TimerInterval = 0;
            this.btnEnable2.ToolTipText = null;
            // 
            // slProgramGapThreshold2
            // 
            this.slProgramGapThreshold2.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slProgramGapThreshold2.AutoValueLocation")));
            this.slProgramGapThreshold2.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold2.BumpDnImage")));
            this.slProgramGapThreshold2.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold2.BumpDnPImage")));
            this.slProgramGapThreshold2.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.left;
            this.slProgramGapThreshold2.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold2.BumpUpImage")));
            this.slProgramGapThreshold2.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold2.BumpUpPImage")));
            this.slProgramGapThreshold2.ChannelColor = System.Drawing.Color.Transparent;
            this.slProgramGapThreshold2.ChannelEnd = 0.89F;
            this.slProgramGapThreshold2.ChannelStart = 0.1275F;
            this.slProgramGapThreshold2.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slProgramGapThreshold2.ChannelWidth = 0F;
            this.slProgramGapThreshold2.DisplayPopupValue = true;
            this.slProgramGapThreshold2.DisplayTicks = false;
            this.slProgramGapThreshold2.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slProgramGapThreshold2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slProgramGapThreshold2.Format = "0.0";
            this.slProgramGapThreshold2.Increment = 0.5D;
            this.slProgramGapThreshold2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slProgramGapThreshold2.KnobImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold2.KnobImage")));
            this.slProgramGapThreshold2.KnobSize = new System.Drawing.Size(14, 23);
            this.slProgramGapThreshold2.Location = new System.Drawing.Point(86, 79);
            this.slProgramGapThreshold2.Name = "slProgramGapThreshold2";
            this.slProgramGapThreshold2.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slProgramGapThreshold2.RelativePos = 0.5D;
            this.slProgramGapThreshold2.Run = 190;
            this.slProgramGapThreshold2.Size = new System.Drawing.Size(16, 197);
            this.slProgramGapThreshold2.Span = 24;
            this.slProgramGapThreshold2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slProgramGapThreshold2.TabIndex = 47;
            this.slProgramGapThreshold2.TickLabels = false;
            this.slProgramGapThreshold2.ToolTipText = null;
            // 
            // slAmbientSenseThreshold2
            // 
            this.slAmbientSenseThreshold2.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slAmbientSenseThreshold2.AutoValueLocation")));
            this.slAmbientSenseThreshold2.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold2.BumpDnImage")));
            this.slAmbientSenseThreshold2.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold2.BumpDnPImage")));
            this.slAmbientSenseThreshold2.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.left;
            this.slAmbientSenseThreshold2.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold2.BumpUpImage")));
            this.slAmbientSenseThreshold2.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold2.BumpUpPImage")));
            this.slAmbientSenseThreshold2.ChannelColor = System.Drawing.Color.Transparent;
            this.slAmbientSenseThreshold2.ChannelEnd = 0.89F;
            this.slAmbientSenseThreshold2.ChannelStart = 0.1275F;
            this.slAmbientSenseThreshold2.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slAmbientSenseThreshold2.ChannelWidth = 0F;
            this.slAmbientSenseThreshold2.DisplayPopupValue = true;
            this.slAmbientSenseThreshold2.DisplayTicks = false;
            this.slAmbientSenseThreshold2.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slAmbientSenseThreshold2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slAmbientSenseThreshold2.Format = "0.0";
            this.slAmbientSenseThreshold2.Increment = 0.5D;
            this.slAmbientSenseThreshold2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slAmbientSenseThreshold2.KnobImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold2.KnobImage")));
            this.slAmbientSenseThreshold2.KnobSize = new System.Drawing.Size(14, 23);
            this.slAmbientSenseThreshold2.Location = new System.Drawing.Point(40, 79);
            this.slAmbientSenseThreshold2.Name = "slAmbientSenseThreshold2";
            this.slAmbientSenseThreshold2.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slAmbientSenseThreshold2.RelativePos = 0.5D;
            this.slAmbientSenseThreshold2.Run = 190;
            this.slAmbientSenseThreshold2.Size = new System.Drawing.Size(16, 197);
            this.slAmbientSenseThreshold2.Span = 24;
            this.slAmbientSenseThreshold2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slAmbientSenseThreshold2.TabIndex = 44;
            this.slAmbientSenseThreshold2.TickLabels = false;
            this.slAmbientSenseThreshold2.ToolTipText = null;
            // 
            // teltaNexLabel13
            // 
            this.teltaNexLabel13.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel13.ForeColor = System.Drawing.Color.DarkGray;
            this.teltaNexLabel13.Location = new System.Drawing.Point(62, 273);
            this.teltaNexLabel13.Name = "teltaNexLabel13";
            this.teltaNexLabel13.Size = new System.Drawing.Size(18, 5);
            this.teltaNexLabel13.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel13.TabIndex = 55;
            this.teltaNexLabel13.TabStop = false;
            this.teltaNexLabel13.Text = "dB";
            this.teltaNexLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teltaNexLabel13.ToolTipText = null;
            // 
            // lblAmbientLeveler2
            // 
            this.lblAmbientLeveler2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAmbientLeveler2.ForeColor = System.Drawing.Color.White;
            this.lblAmbientLeveler2.Location = new System.Drawing.Point(33, 8);
            this.lblAmbientLeveler2.Name = "lblAmbientLeveler2";
            this.lblAmbientLeveler2.Size = new System.Drawing.Size(140, 12);
            this.lblAmbientLeveler2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmbientLeveler2.TabIndex = 8;
            this.lblAmbientLeveler2.TabStop = false;
            this.lblAmbientLeveler2.Text = "CH2 Ambient Leveler";
            this.lblAmbientLeveler2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAmbientLeveler2.ToolTipText = null;
            // 
            // lblForce2
            // 
            this.lblForce2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblForce2.ForeColor = System.Drawing.Color.White;
            this.lblForce2.Location = new System.Drawing.Point(33, 33);
            this.lblForce2.Name = "lblForce2";
            this.lblForce2.Size = new System.Drawing.Size(40, 7);
            this.lblForce2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblForce2.TabIndex = 23;
            this.lblForce2.TabStop = false;
            this.lblForce2.Text = "FORCE";
            this.lblForce2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblForce2.ToolTipText = null;
            // 
            // lblStatus2
            // 
            this.lblStatus2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblStatus2.ForeColor = System.Drawing.Color.White;
            this.lblStatus2.Location = new System.Drawing.Point(245, 17);
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size(50, 7);
            this.lblStatus2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblStatus2.TabIndex = 27;
            this.lblStatus2.TabStop = false;
            this.lblStatus2.Text = "STATUS";
            this.lblStatus2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus2.ToolTipText = null;
            // 
            // ilStatus2
            // 
            this.ilStatus2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.ilStatus2.Location = new System.Drawing.Point(234, 17);
            minMaxImg3.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.greenLED_OFF_9x7));
            minMaxImg3.MaxString = "0";
            minMaxImg3.MinString = "0";
            minMaxImg4.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.greenLED_ON_9x7));
            minMaxImg4.MaxString = "1";
            minMaxImg4.MinString = "1";
            this.ilStatus2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg3,
        minMaxImg4};
            this.ilStatus2.Name = "ilStatus2";
            this.ilStatus2.Size = new System.Drawing.Size(9, 7);
            this.ilStatus2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilStatus2.TabIndex = 39;
            this.ilStatus2.TabStop = false;
            this.ilStatus2.ToolTipText = null;
            // 
            // tmLevels2
            // 
            this.tmLevels2.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Right;
            this.tmLevels2.DisplayLabels = true;
            this.tmLevels2.DisplayTicks = true;
            this.tmLevels2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.tmLevels2.ForeColor = System.Drawing.Color.White;
            this.tmLevels2.HighMargin = 2;
            this.tmLevels2.LabelOffset = 2;
            this.tmLevels2.LeftMargin = 0;
            this.tmLevels2.Location = new System.Drawing.Point(56, 97);
            this.tmLevels2.LowMargin = 4;
            this.tmLevels2.MajorTickColor = System.Drawing.Color.White;
            this.tmLevels2.MajorTickCount = 5;
            this.tmLevels2.MajorTickLength = 6;
            this.tmLevels2.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Horizontal;
            this.tmLevels2.MinorSplit = true;
            this.tmLevels2.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmLevels2.MinorTickCount = 4;
            this.tmLevels2.MinorTickLength = 4;
            this.tmLevels2.Name = "tmLevels2";
            this.tmLevels2.RightMargin = 0;
            this.tmLevels2.Size = new System.Drawing.Size(30, 175);
            this.tmLevels2.TabIndex = 46;
            this.tmLevels2.TabStop = false;
            this.tmLevels2.TickLabels = new string[] {
        "0",
        "20",
        "40",
        "60",
        "80"};
            this.tmLevels2.TickThickness = 1;
            this.tmLevels2.ToolTipText = null;
            // 
            // lblProgram2
            // 
            this.lblProgram2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblProgram2.ForeColor = System.Drawing.Color.White;
            this.lblProgram2.Location = new System.Drawing.Point(80, 53);
            this.lblProgram2.Name = "lblProgram2";
            this.lblProgram2.Size = new System.Drawing.Size(50, 7);
            this.lblProgram2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblProgram2.TabIndex = 49;
            this.lblProgram2.TabStop = false;
            this.lblProgram2.Text = "PROGRAM";
            this.lblProgram2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProgram2.ToolTipText = null;
            // 
            // lblGap2
            // 
            this.lblGap2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGap2.ForeColor = System.Drawing.Color.White;
            this.lblGap2.Location = new System.Drawing.Point(80, 61);
            this.lblGap2.Name = "lblGap2";
            this.lblGap2.Size = new System.Drawing.Size(50, 7);
            this.lblGap2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGap2.TabIndex = 50;
            this.lblGap2.TabStop = false;
            this.lblGap2.Text = "GAP";
            this.lblGap2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGap2.ToolTipText = null;
            // 
            // lblThreshold4
            // 
            this.lblThreshold4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblThreshold4.ForeColor = System.Drawing.Color.White;
            this.lblThreshold4.Location = new System.Drawing.Point(80, 70);
            this.lblThreshold4.Name = "lblThreshold4";
            this.lblThreshold4.Size = new System.Drawing.Size(60, 7);
            this.lblThreshold4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblThreshold4.TabIndex = 51;
            this.lblThreshold4.TabStop = false;
            this.lblThreshold4.Text = "THRESHOLD";
            this.lblThreshold4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblThreshold4.ToolTipText = null;
            // 
            // lblAmpOutputTEXT2
            // 
            this.lblAmpOutputTEXT2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblAmpOutputTEXT2.BackgroundImage")));
            this.lblAmpOutputTEXT2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpOutputTEXT2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAmpOutputTEXT2.Location = new System.Drawing.Point(19, 137);
            this.lblAmpOutputTEXT2.Name = "lblAmpOutputTEXT2";
            this.lblAmpOutputTEXT2.Size = new System.Drawing.Size(5, 73);
            this.lblAmpOutputTEXT2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpOutputTEXT2.TabIndex = 57;
            this.lblAmpOutputTEXT2.TabStop = false;
            this.lblAmpOutputTEXT2.Text = null;
            this.lblAmpOutputTEXT2.ToolTipText = null;
            // 
            // lblAmbient2
            // 
            this.lblAmbient2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmbient2.ForeColor = System.Drawing.Color.White;
            this.lblAmbient2.Location = new System.Drawing.Point(10, 53);
            this.lblAmbient2.Name = "lblAmbient2";
            this.lblAmbient2.Size = new System.Drawing.Size(50, 7);
            this.lblAmbient2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmbient2.TabIndex = 52;
            this.lblAmbient2.TabStop = false;
            this.lblAmbient2.Text = "AMBIENT";
            this.lblAmbient2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAmbient2.ToolTipText = null;
            // 
            // gmOutput2
            // 
            this.gmOutput2.BackColor = System.Drawing.Color.Black;
            this.gmOutput2.BackColor1 = System.Drawing.Color.Black;
            this.gmOutput2.BackColor2 = System.Drawing.Color.Gray;
            this.gmOutput2.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmOutput2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutput2.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput2.Location = new System.Drawing.Point(27, 101);
            this.gmOutput2.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput2.MaxValue = 0D;
            this.gmOutput2.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput2.MinValue = -80D;
            this.gmOutput2.Name = "gmOutput2";
            this.gmOutput2.PeakColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput2.Size = new System.Drawing.Size(10, 151);
            this.gmOutput2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutput2.TabIndex = 56;
            this.gmOutput2.TabStop = false;
            this.gmOutput2.ToolTipText = null;
            // 
            // lblSense2
            // 
            this.lblSense2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSense2.ForeColor = System.Drawing.Color.White;
            this.lblSense2.Location = new System.Drawing.Point(10, 61);
            this.lblSense2.Name = "lblSense2";
            this.lblSense2.Size = new System.Drawing.Size(50, 7);
            this.lblSense2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSense2.TabIndex = 53;
            this.lblSense2.TabStop = false;
            this.lblSense2.Text = "SENSE";
            this.lblSense2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSense2.ToolTipText = null;
            // 
            // lblThreshold3
            // 
            this.lblThreshold3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblThreshold3.ForeColor = System.Drawing.Color.White;
            this.lblThreshold3.Location = new System.Drawing.Point(0, 70);
            this.lblThreshold3.Name = "lblThreshold3";
            this.lblThreshold3.Size = new System.Drawing.Size(60, 7);
            this.lblThreshold3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblThreshold3.TabIndex = 54;
            this.lblThreshold3.TabStop = false;
            this.lblThreshold3.Text = "THRESHOLD";
            this.lblThreshold3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblThreshold3.ToolTipText = null;
            // 
            // teltaNexLabel26
            // 
            this.teltaNexLabel26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel26.BackgroundImage")));
            this.teltaNexLabel26.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel26.Location = new System.Drawing.Point(93, 104);
            this.teltaNexLabel26.Name = "teltaNexLabel26";
            this.teltaNexLabel26.Size = new System.Drawing.Size(3, 150);
            this.teltaNexLabel26.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel26.TabIndex = 48;
            this.teltaNexLabel26.TabStop = false;
            this.teltaNexLabel26.Text = "";
            this.teltaNexLabel26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel26.ToolTipText = null;
            // 
            // teltaNexLabel27
            // 
            this.teltaNexLabel27.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel27.BackgroundImage")));
            this.teltaNexLabel27.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel27.Location = new System.Drawing.Point(47, 104);
            this.teltaNexLabel27.Name = "teltaNexLabel27";
            this.teltaNexLabel27.Size = new System.Drawing.Size(3, 150);
            this.teltaNexLabel27.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel27.TabIndex = 45;
            this.teltaNexLabel27.TabStop = false;
            this.teltaNexLabel27.Text = "";
            this.teltaNexLabel27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel27.ToolTipText = null;
            // 
            // slGainMin2
            // 
            this.slGainMin2.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slGainMin2.AutoValueLocation")));
            this.slGainMin2.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slGainMin2.BumpDnImage")));
            this.slGainMin2.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slGainMin2.BumpDnPImage")));
            this.slGainMin2.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slGainMin2.BumpUpImage")));
            this.slGainMin2.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slGainMin2.BumpUpPImage")));
            this.slGainMin2.ChannelColor = System.Drawing.Color.Transparent;
            this.slGainMin2.ChannelEnd = 0.85F;
            this.slGainMin2.ChannelStart = 0.14F;
            this.slGainMin2.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slGainMin2.ChannelWidth = 0F;
            this.slGainMin2.DisplayPopupValue = true;
            this.slGainMin2.DisplayTicks = false;
            this.slGainMin2.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slGainMin2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slGainMin2.Format = "0.0";
            this.slGainMin2.Increment = 0.5D;
            this.slGainMin2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slGainMin2.KnobImage = ((System.Drawing.Image)(resources.GetObject("slGainMin2.KnobImage")));
            this.slGainMin2.KnobSize = new System.Drawing.Size(14, 23);
            this.slGainMin2.Location = new System.Drawing.Point(207, 199);
            this.slGainMin2.Name = "slGainMin2";
            this.slGainMin2.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slGainMin2.OverrideAlert = true;
            this.slGainMin2.RelativePos = 0.5D;
            this.slGainMin2.Run = 190;
            this.slGainMin2.Size = new System.Drawing.Size(16, 88);
            this.slGainMin2.Span = 24;
            this.slGainMin2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slGainMin2.SVMax = "0";
            this.slGainMin2.SVMin = "-10";
            this.slGainMin2.TabIndex = 69;
            this.slGainMin2.TickLabels = false;
            this.slGainMin2.ToolTipText = null;
            // 
            // slGainMax2
            // 
            this.slGainMax2.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slGainMax2.AutoValueLocation")));
            this.slGainMax2.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slGainMax2.BumpDnImage")));
            this.slGainMax2.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slGainMax2.BumpDnPImage")));
            this.slGainMax2.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slGainMax2.BumpUpImage")));
            this.slGainMax2.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slGainMax2.BumpUpPImage")));
            this.slGainMax2.ChannelColor = System.Drawing.Color.Transparent;
            this.slGainMax2.ChannelEnd = 0.85F;
            this.slGainMax2.ChannelStart = 0.14F;
            this.slGainMax2.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slGainMax2.ChannelWidth = 0F;
            this.slGainMax2.DisplayPopupValue = true;
            this.slGainMax2.DisplayTicks = false;
            this.slGainMax2.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slGainMax2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slGainMax2.Format = "0.0";
            this.slGainMax2.Increment = 0.5D;
            this.slGainMax2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slGainMax2.KnobImage = ((System.Drawing.Image)(resources.GetObject("slGainMax2.KnobImage")));
            this.slGainMax2.KnobSize = new System.Drawing.Size(14, 23);
            this.slGainMax2.Location = new System.Drawing.Point(249, 137);
            this.slGainMax2.Name = "slGainMax2";
            this.slGainMax2.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slGainMax2.OverrideAlert = true;
            this.slGainMax2.RelativePos = 0.5D;
            this.slGainMax2.Run = 190;
            this.slGainMax2.Size = new System.Drawing.Size(16, 88);
            this.slGainMax2.Span = 24;
            this.slGainMax2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slGainMax2.SVMax = "10";
            this.slGainMax2.SVMin = "0";
            this.slGainMax2.TabIndex = 67;
            this.slGainMax2.TickLabels = false;
            this.slGainMax2.ToolTipText = null;
            // 
            // teltaNexLabel28
            // 
            this.teltaNexLabel28.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel28.BackgroundImage")));
            this.teltaNexLabel28.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel28.Location = new System.Drawing.Point(214, 214);
            this.teltaNexLabel28.Name = "teltaNexLabel28";
            this.teltaNexLabel28.Size = new System.Drawing.Size(3, 63);
            this.teltaNexLabel28.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel28.TabIndex = 70;
            this.teltaNexLabel28.TabStop = false;
            this.teltaNexLabel28.Text = "";
            this.teltaNexLabel28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel28.ToolTipText = null;
            // 
            // teltaNexLabel29
            // 
            this.teltaNexLabel29.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel29.BackgroundImage")));
            this.teltaNexLabel29.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel29.Location = new System.Drawing.Point(256, 149);
            this.teltaNexLabel29.Name = "teltaNexLabel29";
            this.teltaNexLabel29.Size = new System.Drawing.Size(3, 63);
            this.teltaNexLabel29.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel29.TabIndex = 68;
            this.teltaNexLabel29.TabStop = false;
            this.teltaNexLabel29.Text = "";
            this.teltaNexLabel29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel29.ToolTipText = null;
            // 
            // lblLink
            // 
            this.lblLink.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblLink.ForeColor = System.Drawing.Color.White;
            this.lblLink.Location = new System.Drawing.Point(358, 317);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(40, 7);
            this.lblLink.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblLink.TabIndex = 74;
            this.lblLink.TabStop = false;
            this.lblLink.Text = "LINK";
            this.lblLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLink.ToolTipText = null;
            // 
            // btnLink
            // 
            this.btnLink.BackColor = System.Drawing.Color.Transparent;
            this.btnLink.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.High;
            this.btnLink.EnableFlashing = false;
            this.btnLink.FlashInPhase = true;
            stateIndicationItem9.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem9.BackingImage = null;
            stateIndicationItem9.LabelColor = System.Drawing.Color.White;
            stateIndicationItem9.LabelText = null;
            stateIndicationItem9.ObsoleteStateValue = "1";
            stateIndicationItem9.StateName = "Flash Off";
            this.btnLink.FlashOffStateIndicationItem = stateIndicationItem9;
            stateIndicationItem10.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem10.BackingImage = null;
            stateIndicationItem10.LabelColor = System.Drawing.Color.White;
            stateIndicationItem10.LabelText = null;
            stateIndicationItem10.ObsoleteStateValue = "1";
            stateIndicationItem10.StateName = "Flash On";
            this.btnLink.FlashOnStateIndicationItem = stateIndicationItem10;
            this.btnLink.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLink.Location = new System.Drawing.Point(329, 310);
            this.btnLink.Name = "btnLink";
            stateIndicationItem11.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem11.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem11.BackingImage")));
            stateIndicationItem11.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem11.LabelText = "OFF";
            stateIndicationItem11.ObsoleteStateValue = "1";
            stateIndicationItem11.StateName = "Off";
            this.btnLink.OffStateIndicationItem = stateIndicationItem11;
            stateIndicationItem12.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem12.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem12.BackingImage")));
            stateIndicationItem12.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem12.LabelText = "ON";
            stateIndicationItem12.ObsoleteStateValue = "1";
            stateIndicationItem12.StateName = "On";
            this.btnLink.OnStateIndicationItem = stateIndicationItem12;
            this.btnLink.Size = new System.Drawing.Size(26, 20);
            this.btnLink.StateButtonIndicationItem = stateIndicationItem12;
            this.btnLink.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnLink.TabIndex = 75;
            this.btnLink.TextOffset = new System.Drawing.Point(4, 4);
            this.btnLink.TimerInterval = 0;
            this.btnLink.ToolTipText = null;
            // 
            // pnlCH1
            // 
            this.pnlCH1.BackColor = System.Drawing.Color.Transparent;
            this.pnlCH1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlCH1.BorderDraw = true;
            this.pnlCH1.Controls.Add(this.ilForcedOff1);
            this.pnlCH1.Controls.Add(this.lblForceOff1);
            this.pnlCH1.Controls.Add(this.gmInputRouterRMS1);
            this.pnlCH1.Controls.Add(this.gmGain);
            this.pnlCH1.Controls.Add(this.lblGain);
            this.pnlCH1.Controls.Add(this.gmGainReduction);
            this.pnlCH1.Controls.Add(this.teltaNexTickMarker1);
            this.pnlCH1.Controls.Add(this.lblMin1);
            this.pnlCH1.Controls.Add(this.lblSec);
            this.pnlCH1.Controls.Add(this.btnForce);
            this.pnlCH1.Controls.Add(this.lblGain2);
            this.pnlCH1.Controls.Add(this.lblMin);
            this.pnlCH1.Controls.Add(this.lblGain3);
            this.pnlCH1.Controls.Add(this.lblMax);
            this.pnlCH1.Controls.Add(this.tmMinMax);
            this.pnlCH1.Controls.Add(this.lblGapForcePeriod);
            this.pnlCH1.Controls.Add(this.spGapForcePeriod);
            this.pnlCH1.Controls.Add(this.lblSenseDelay);
            this.pnlCH1.Controls.Add(this.spSenseDelay);
            this.pnlCH1.Controls.Add(this.lblExpansionRatio);
            this.pnlCH1.Controls.Add(this.spExpansionRatio);
            this.pnlCH1.Controls.Add(this.btnEnable);
            this.pnlCH1.Controls.Add(this.slProgramGapThreshold);
            this.pnlCH1.Controls.Add(this.slAmbientSenseThreshold);
            this.pnlCH1.Controls.Add(this.lbldB);
            this.pnlCH1.Controls.Add(this.lblAmbientLeveler);
            this.pnlCH1.Controls.Add(this.lblForce);
            this.pnlCH1.Controls.Add(this.lblStatus);
            this.pnlCH1.Controls.Add(this.ilStatus);
            this.pnlCH1.Controls.Add(this.tmLevels);
            this.pnlCH1.Controls.Add(this.lblProgram);
            this.pnlCH1.Controls.Add(this.lblGap);
            this.pnlCH1.Controls.Add(this.lblThreshold2);
            this.pnlCH1.Controls.Add(this.lblAmpOutputTEXT);
            this.pnlCH1.Controls.Add(this.lblAmbient);
            this.pnlCH1.Controls.Add(this.gmOutput);
            this.pnlCH1.Controls.Add(this.lblSense);
            this.pnlCH1.Controls.Add(this.lblThreshold);
            this.pnlCH1.Controls.Add(this.teltaNexLabel1);
            this.pnlCH1.Controls.Add(this.teltaNexLabel2);
            this.pnlCH1.Controls.Add(this.slGainMin);
            this.pnlCH1.Controls.Add(this.slGainMax);
            this.pnlCH1.Controls.Add(this.teltaNexLabel25);
            this.pnlCH1.Controls.Add(this.teltaNexLabel24);
            this.pnlCH1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlCH1.ConvertToCustomDelegate = null;
            this.pnlCH1.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlCH1.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlCH1.Location = new System.Drawing.Point(11, 10);
            this.pnlCH1.Name = "pnlCH1";
            this.pnlCH1.Size = new System.Drawing.Size(313, 292);
            this.pnlCH1.TabIndex = 72;
            // 
            // ilForcedOff1
            // 
            this.ilForcedOff1.Location = new System.Drawing.Point(234, 5);
            minMaxImg5.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.yellowLED_OFF_9x7));
            minMaxImg5.MaxString = "0";
            minMaxImg5.MinString = "0";
            minMaxImg6.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.yellowLED_ON_9x7));
            minMaxImg6.MaxString = "1";
            minMaxImg6.MinString = "1";
            this.ilForcedOff1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg5,
        minMaxImg6};
            this.ilForcedOff1.Name = "ilForcedOff1";
            this.ilForcedOff1.Size = new System.Drawing.Size(9, 7);
            this.ilForcedOff1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilForcedOff1.TabIndex = 86;
            this.ilForcedOff1.TabStop = false;
            this.ilForcedOff1.ToolTipText = null;
            // 
            // lblForceOff1
            // 
            this.lblForceOff1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblForceOff1.ForeColor = System.Drawing.Color.White;
            this.lblForceOff1.Location = new System.Drawing.Point(245, 5);
            this.lblForceOff1.Name = "lblForceOff1";
            this.lblForceOff1.Size = new System.Drawing.Size(58, 7);
            this.lblForceOff1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblForceOff1.TabIndex = 85;
            this.lblForceOff1.TabStop = false;
            this.lblForceOff1.Text = "FORCED OFF";
            this.lblForceOff1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblForceOff1.ToolTipText = null;
            // 
            // gmInputRouterRMS1
            // 
            this.gmInputRouterRMS1.BackColor = System.Drawing.Color.Black;
            this.gmInputRouterRMS1.BackColor1 = System.Drawing.Color.Black;
            this.gmInputRouterRMS1.BackColor2 = System.Drawing.Color.Gray;
            this.gmInputRouterRMS1.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmInputRouterRMS1.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputRouterRMS1.HighColor = System.Drawing.Color.Lime;
            this.gmInputRouterRMS1.Location = new System.Drawing.Point(105, 101);
            this.gmInputRouterRMS1.MaxValue = 0D;
            this.gmInputRouterRMS1.MidColor = System.Drawing.Color.Lime;
            this.gmInputRouterRMS1.MinValue = -80D;
            this.gmInputRouterRMS1.Name = "gmInputRouterRMS1";
            this.gmInputRouterRMS1.PeakColor = System.Drawing.Color.Lime;
            this.gmInputRouterRMS1.Size = new System.Drawing.Size(10, 151);
            this.gmInputRouterRMS1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputRouterRMS1.TabIndex = 81;
            this.gmInputRouterRMS1.TabStop = false;
            this.gmInputRouterRMS1.ToolTipText = null;
            // 
            // gmGain
            // 
            this.gmGain.BackColor = System.Drawing.Color.Black;
            this.gmGain.BackColor1 = System.Drawing.Color.Black;
            this.gmGain.BackColor2 = System.Drawing.Color.Gray;
            this.gmGain.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmGain.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmGain.HighColor = System.Drawing.Color.Lime;
            this.gmGain.Location = new System.Drawing.Point(150, 149);
            this.gmGain.MaxValue = 20D;
            this.gmGain.MidColor = System.Drawing.Color.Lime;
            this.gmGain.MinValue = 0D;
            this.gmGain.Name = "gmGain";
            this.gmGain.PeakColor = System.Drawing.Color.Lime;
            this.gmGain.Size = new System.Drawing.Size(10, 63);
            this.gmGain.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmGain.TabIndex = 75;
            this.gmGain.TabStop = false;
            this.gmGain.ToolTipText = null;
            // 
            // lblGain
            // 
            this.lblGain.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGain.ForeColor = System.Drawing.Color.White;
            this.lblGain.Location = new System.Drawing.Point(150, 137);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(28, 7);
            this.lblGain.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGain.TabIndex = 77;
            this.lblGain.TabStop = false;
            this.lblGain.Text = "GAIN";
            this.lblGain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGain.ToolTipText = null;
            // 
            // gmGainReduction
            // 
            this.gmGainReduction.BackColor = System.Drawing.Color.Black;
            this.gmGainReduction.BackColor1 = System.Drawing.Color.Black;
            this.gmGainReduction.BackColor2 = System.Drawing.Color.Gray;
            this.gmGainReduction.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmGainReduction.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmGainReduction.GainReduction = true;
            this.gmGainReduction.HighColor = System.Drawing.Color.Red;
            this.gmGainReduction.Location = new System.Drawing.Point(151, 213);
            this.gmGainReduction.LowColor = System.Drawing.Color.Red;
            this.gmGainReduction.MaxValue = 0D;
            this.gmGainReduction.MidColor = System.Drawing.Color.Red;
            this.gmGainReduction.MinValue = -100D;
            this.gmGainReduction.Name = "gmGainReduction";
            this.gmGainReduction.Orientation = TELTANEX.VALRIBEX.Controls.MeterOrientation.y_up;
            this.gmGainReduction.PeakColor = System.Drawing.Color.Red;
            this.gmGainReduction.Size = new System.Drawing.Size(10, 63);
            this.gmGainReduction.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmGainReduction.TabIndex = 82;
            this.gmGainReduction.TabStop = false;
            this.gmGainReduction.ToolTipText = null;
            // 
            // teltaNexTickMarker1
            // 
            this.teltaNexTickMarker1.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Left;
            this.teltaNexTickMarker1.DisplayLabels = true;
            this.teltaNexTickMarker1.DisplayTicks = true;
            this.teltaNexTickMarker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.teltaNexTickMarker1.ForeColor = System.Drawing.Color.White;
            this.teltaNexTickMarker1.HighMargin = 2;
            this.teltaNexTickMarker1.LabelOffset = 2;
            this.teltaNexTickMarker1.LeftMargin = 0;
            this.teltaNexTickMarker1.Location = new System.Drawing.Point(161, 143);
            this.teltaNexTickMarker1.LowMargin = 4;
            this.teltaNexTickMarker1.MajorTickColor = System.Drawing.Color.White;
            this.teltaNexTickMarker1.MajorTickCount = 5;
            this.teltaNexTickMarker1.MajorTickLength = 6;
            this.teltaNexTickMarker1.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Horizontal;
            this.teltaNexTickMarker1.MinorSplit = true;
            this.teltaNexTickMarker1.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.teltaNexTickMarker1.MinorTickCount = 4;
            this.teltaNexTickMarker1.MinorTickLength = 4;
            this.teltaNexTickMarker1.Name = "teltaNexTickMarker1";
            this.teltaNexTickMarker1.RightMargin = 0;
            this.teltaNexTickMarker1.Size = new System.Drawing.Size(30, 154);
            this.teltaNexTickMarker1.TabIndex = 83;
            this.teltaNexTickMarker1.TabStop = false;
            this.teltaNexTickMarker1.TickLabels = new string[] {
        "20",
        "10",
        "0",
        "10",
        "20"};
            this.teltaNexTickMarker1.TickThickness = 1;
            this.teltaNexTickMarker1.ToolTipText = null;
            // 
            // lblMin1
            // 
            this.lblMin1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblMin1.ForeColor = System.Drawing.Color.White;
            this.lblMin1.Location = new System.Drawing.Point(280, 118);
            this.lblMin1.Name = "lblMin1";
            this.lblMin1.Size = new System.Drawing.Size(28, 7);
            this.lblMin1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblMin1.TabIndex = 79;
            this.lblMin1.TabStop = false;
            this.lblMin1.Text = "(MIN)";
            this.lblMin1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMin1.ToolTipText = null;
            // 
            // lblSec
            // 
            this.lblSec.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSec.ForeColor = System.Drawing.Color.White;
            this.lblSec.Location = new System.Drawing.Point(280, 83);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(28, 7);
            this.lblSec.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSec.TabIndex = 78;
            this.lblSec.TabStop = false;
            this.lblSec.Text = "(SEC)";
            this.lblSec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSec.ToolTipText = null;
            // 
            // btnForce
            // 
            this.btnForce.BackColor = System.Drawing.Color.Transparent;
            this.btnForce.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.High;
            this.btnForce.EnableFlashing = false;
            this.btnForce.FlashInPhase = true;
            stateIndicationItem13.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem13.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem13.BackingImage")));
            stateIndicationItem13.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem13.LabelText = null;
            stateIndicationItem13.ObsoleteStateValue = "1";
            stateIndicationItem13.StateName = "Flash Off";
            this.btnForce.FlashOffStateIndicationItem = stateIndicationItem13;
            stateIndicationItem14.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem14.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem14.BackingImage")));
            stateIndicationItem14.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem14.LabelText = null;
            stateIndicationItem14.ObsoleteStateValue = "1";
            stateIndicationItem14.StateName = "Flash On";
            this.btnForce.FlashOnStateIndicationItem = stateIndicationItem14;
            this.btnForce.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForce.Location = new System.Drawing.Point(4, 26);
            this.btnForce.Name = "btnForce";
            stateIndicationItem15.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem15.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem15.BackingImage")));
            stateIndicationItem15.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem15.LabelText = "OFF";
            stateIndicationItem15.ObsoleteStateValue = "1";
            stateIndicationItem15.StateName = "Off";
            this.btnForce.OffStateIndicationItem = stateIndicationItem15;
            stateIndicationItem16.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem16.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem16.BackingImage")));
            stateIndicationItem16.LabelColor = System.Drawing.Color.SaddleBrown;
            stateIndicationItem16.LabelText = "ON";
            stateIndicationItem16.ObsoleteStateValue = "1";
            stateIndicationItem16.StateName = "On";
            this.btnForce.OnStateIndicationItem = stateIndicationItem16;
            this.btnForce.Size = new System.Drawing.Size(26, 20);
            this.btnForce.StateButtonIndicationItem = stateIndicationItem16;
            this.btnForce.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnForce.TabIndex = 76;
            this.btnForce.TextOffset = new System.Drawing.Point(4, 4);
            this.btnForce.ToolTipText = null;
            // 
            // lblGain2
            // 
            this.lblGain2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGain2.ForeColor = System.Drawing.Color.White;
            this.lblGain2.Location = new System.Drawing.Point(179, 261);
            this.lblGain2.Name = "lblGain2";
            this.lblGain2.Size = new System.Drawing.Size(28, 7);
            this.lblGain2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGain2.TabIndex = 73;
            this.lblGain2.TabStop = false;
            this.lblGain2.Text = "GAIN";
            this.lblGain2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblGain2.ToolTipText = null;
            // 
            // lblMin
            // 
            this.lblMin.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblMin.ForeColor = System.Drawing.Color.White;
            this.lblMin.Location = new System.Drawing.Point(180, 269);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(28, 7);
            this.lblMin.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblMin.TabIndex = 74;
            this.lblMin.TabStop = false;
            this.lblMin.Text = "MIN";
            this.lblMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMin.ToolTipText = null;
            // 
            // lblGain3
            // 
            this.lblGain3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGain3.ForeColor = System.Drawing.Color.White;
            this.lblGain3.Location = new System.Drawing.Point(265, 148);
            this.lblGain3.Name = "lblGain3";
            this.lblGain3.Size = new System.Drawing.Size(28, 7);
            this.lblGain3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGain3.TabIndex = 71;
            this.lblGain3.TabStop = false;
            this.lblGain3.Text = "GAIN";
            this.lblGain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGain3.ToolTipText = null;
            // 
            // lblMax
            // 
            this.lblMax.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblMax.ForeColor = System.Drawing.Color.White;
            this.lblMax.Location = new System.Drawing.Point(265, 156);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(28, 7);
            this.lblMax.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblMax.TabIndex = 72;
            this.lblMax.TabStop = false;
            this.lblMax.Text = "MAX";
            this.lblMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMax.ToolTipText = null;
            // 
            // tmMinMax
            // 
            this.tmMinMax.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Right;
            this.tmMinMax.DisplayLabels = true;
            this.tmMinMax.DisplayTicks = true;
            this.tmMinMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.tmMinMax.ForeColor = System.Drawing.Color.White;
            this.tmMinMax.HighMargin = 2;
            this.tmMinMax.LabelOffset = 2;
            this.tmMinMax.LeftMargin = 0;
            this.tmMinMax.Location = new System.Drawing.Point(221, 143);
            this.tmMinMax.LowMargin = 4;
            this.tmMinMax.MajorTickColor = System.Drawing.Color.White;
            this.tmMinMax.MajorTickCount = 5;
            this.tmMinMax.MajorTickLength = 6;
            this.tmMinMax.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Horizontal;
            this.tmMinMax.MinorSplit = true;
            this.tmMinMax.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmMinMax.MinorTickCount = 4;
            this.tmMinMax.MinorTickLength = 4;
            this.tmMinMax.Name = "tmMinMax";
            this.tmMinMax.RightMargin = 0;
            this.tmMinMax.Size = new System.Drawing.Size(30, 154);
            this.tmMinMax.TabIndex = 66;
            this.tmMinMax.TabStop = false;
            this.tmMinMax.TickLabels = new string[] {
        "20",
        "10",
        "0",
        "10",
        "20"};
            this.tmMinMax.TickThickness = 1;
            this.tmMinMax.ToolTipText = null;
            // 
            // lblGapForcePeriod
            // 
            this.lblGapForcePeriod.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGapForcePeriod.ForeColor = System.Drawing.Color.White;
            this.lblGapForcePeriod.Location = new System.Drawing.Point(194, 102);
            this.lblGapForcePeriod.Name = "lblGapForcePeriod";
            this.lblGapForcePeriod.Size = new System.Drawing.Size(90, 7);
            this.lblGapForcePeriod.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGapForcePeriod.TabIndex = 65;
            this.lblGapForcePeriod.TabStop = false;
            this.lblGapForcePeriod.Text = "GAP FORCE PERIOD";
            this.lblGapForcePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGapForcePeriod.ToolTipText = null;
            // 
            // spGapForcePeriod
            // 
            this.spGapForcePeriod.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spGapForcePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spGapForcePeriod.Format = "0";
            this.spGapForcePeriod.Increment = 1D;
            this.spGapForcePeriod.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.spGapForcePeriod.Location = new System.Drawing.Point(197, 111);
            this.spGapForcePeriod.Name = "spGapForcePeriod";
            this.spGapForcePeriod.RelativePos = 0.5D;
            this.spGapForcePeriod.Size = new System.Drawing.Size(80, 20);
            this.spGapForcePeriod.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spGapForcePeriod.TabIndex = 64;
            this.spGapForcePeriod.ToolTipText = null;
            // 
            // lblSenseDelay
            // 
            this.lblSenseDelay.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSenseDelay.ForeColor = System.Drawing.Color.White;
            this.lblSenseDelay.Location = new System.Drawing.Point(194, 67);
            this.lblSenseDelay.Name = "lblSenseDelay";
            this.lblSenseDelay.Size = new System.Drawing.Size(90, 7);
            this.lblSenseDelay.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSenseDelay.TabIndex = 61;
            this.lblSenseDelay.TabStop = false;
            this.lblSenseDelay.Text = "SENSE DELAY";
            this.lblSenseDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSenseDelay.ToolTipText = null;
            // 
            // spSenseDelay
            // 
            this.spSenseDelay.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spSenseDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spSenseDelay.Format = "0.0";
            this.spSenseDelay.Increment = 0.1D;
            this.spSenseDelay.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.spSenseDelay.Location = new System.Drawing.Point(197, 76);
            this.spSenseDelay.Name = "spSenseDelay";
            this.spSenseDelay.RelativePos = 0.5D;
            this.spSenseDelay.Size = new System.Drawing.Size(80, 20);
            this.spSenseDelay.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spSenseDelay.TabIndex = 60;
            this.spSenseDelay.ToolTipText = null;
            // 
            // lblExpansionRatio
            // 
            this.lblExpansionRatio.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblExpansionRatio.ForeColor = System.Drawing.Color.White;
            this.lblExpansionRatio.Location = new System.Drawing.Point(194, 32);
            this.lblExpansionRatio.Name = "lblExpansionRatio";
            this.lblExpansionRatio.Size = new System.Drawing.Size(90, 7);
            this.lblExpansionRatio.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblExpansionRatio.TabIndex = 59;
            this.lblExpansionRatio.TabStop = false;
            this.lblExpansionRatio.Text = "EXPANSION RATIO";
            this.lblExpansionRatio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExpansionRatio.ToolTipText = null;
            // 
            // spExpansionRatio
            // 
            this.spExpansionRatio.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.spExpansionRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.spExpansionRatio.Format = "0.0";
            this.spExpansionRatio.Increment = 0.1D;
            this.spExpansionRatio.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.spExpansionRatio.Location = new System.Drawing.Point(197, 41);
            this.spExpansionRatio.Name = "spExpansionRatio";
            this.spExpansionRatio.RelativePos = 0.5D;
            this.spExpansionRatio.Size = new System.Drawing.Size(80, 20);
            this.spExpansionRatio.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.spExpansionRatio.TabIndex = 58;
            this.spExpansionRatio.ToolTipText = null;
            // 
            // btnEnable
            // 
            this.btnEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnEnable.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.High;
            this.btnEnable.EnableFlashing = false;
            this.btnEnable.FlashInPhase = true;
            stateIndicationItem17.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem17.BackingImage = null;
            stateIndicationItem17.LabelColor = System.Drawing.Color.White;
            stateIndicationItem17.LabelText = null;
            stateIndicationItem17.ObsoleteStateValue = "1";
            stateIndicationItem17.StateName = "Flash Off";
            this.btnEnable.FlashOffStateIndicationItem = stateIndicationItem17;
            stateIndicationItem18.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem18.BackingImage = null;
            stateIndicationItem18.LabelColor = System.Drawing.Color.White;
            stateIndicationItem18.LabelText = null;
            stateIndicationItem18.ObsoleteStateValue = "1";
            stateIndicationItem18.StateName = "Flash On";
            this.btnEnable.FlashOnStateIndicationItem = stateIndicationItem18;
            this.btnEnable.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnable.Location = new System.Drawing.Point(4, 4);
            this.btnEnable.Name = "btnEnable";
            stateIndicationItem19.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem19.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem19.BackingImage")));
            stateIndicationItem19.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem19.LabelText = "OFF";
            stateIndicationItem19.ObsoleteStateValue = "1";
            stateIndicationItem19.StateName = "Off";
            this.btnEnable.OffStateIndicationItem = stateIndicationItem19;
            stateIndicationItem20.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem20.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem20.BackingImage")));
            stateIndicationItem20.LabelColor = System.Drawing.Color.GreenYellow;
            stateIndicationItem20.LabelText = "ON";
            stateIndicationItem20.ObsoleteStateValue = "1";
            stateIndicationItem20.StateName = "On";
            this.btnEnable.OnStateIndicationItem = stateIndicationItem20;
            this.btnEnable.Size = new System.Drawing.Size(26, 20);
            this.btnEnable.StateButtonIndicationItem = stateIndicationItem20;
            this.btnEnable.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnEnable.TabIndex = 7;
            this.btnEnable.TextOffset = new System.Drawing.Point(4, 4);
            this.btnEnable.TimerInterval = 0;
            this.btnEnable.ToolTipText = null;
            // 
            // slProgramGapThreshold
            // 
            this.slProgramGapThreshold.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slProgramGapThreshold.AutoValueLocation")));
            this.slProgramGapThreshold.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold.BumpDnImage")));
            this.slProgramGapThreshold.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold.BumpDnPImage")));
            this.slProgramGapThreshold.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.left;
            this.slProgramGapThreshold.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold.BumpUpImage")));
            this.slProgramGapThreshold.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold.BumpUpPImage")));
            this.slProgramGapThreshold.ChannelColor = System.Drawing.Color.Transparent;
            this.slProgramGapThreshold.ChannelEnd = 0.89F;
            this.slProgramGapThreshold.ChannelStart = 0.1275F;
            this.slProgramGapThreshold.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slProgramGapThreshold.ChannelWidth = 0F;
            this.slProgramGapThreshold.DisplayPopupValue = true;
            this.slProgramGapThreshold.DisplayTicks = false;
            this.slProgramGapThreshold.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slProgramGapThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slProgramGapThreshold.Format = "0.0";
            this.slProgramGapThreshold.Increment = 0.5D;
            this.slProgramGapThreshold.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slProgramGapThreshold.KnobImage = ((System.Drawing.Image)(resources.GetObject("slProgramGapThreshold.KnobImage")));
            this.slProgramGapThreshold.KnobSize = new System.Drawing.Size(14, 23);
            this.slProgramGapThreshold.Location = new System.Drawing.Point(86, 79);
            this.slProgramGapThreshold.Name = "slProgramGapThreshold";
            this.slProgramGapThreshold.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slProgramGapThreshold.RelativePos = 0.5D;
            this.slProgramGapThreshold.Run = 190;
            this.slProgramGapThreshold.Size = new System.Drawing.Size(16, 197);
            this.slProgramGapThreshold.Span = 24;
            this.slProgramGapThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slProgramGapThreshold.TabIndex = 47;
            this.slProgramGapThreshold.TickLabels = false;
            this.slProgramGapThreshold.ToolTipText = null;
            // 
            // slAmbientSenseThreshold
            // 
            this.slAmbientSenseThreshold.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slAmbientSenseThreshold.AutoValueLocation")));
            this.slAmbientSenseThreshold.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold.BumpDnImage")));
            this.slAmbientSenseThreshold.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold.BumpDnPImage")));
            this.slAmbientSenseThreshold.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.left;
            this.slAmbientSenseThreshold.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold.BumpUpImage")));
            this.slAmbientSenseThreshold.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold.BumpUpPImage")));
            this.slAmbientSenseThreshold.ChannelColor = System.Drawing.Color.Transparent;
            this.slAmbientSenseThreshold.ChannelEnd = 0.89F;
            this.slAmbientSenseThreshold.ChannelStart = 0.1275F;
            this.slAmbientSenseThreshold.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slAmbientSenseThreshold.ChannelWidth = 0F;
            this.slAmbientSenseThreshold.DisplayPopupValue = true;
            this.slAmbientSenseThreshold.DisplayTicks = false;
            this.slAmbientSenseThreshold.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slAmbientSenseThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slAmbientSenseThreshold.Format = "0.0";
            this.slAmbientSenseThreshold.Increment = 0.5D;
            this.slAmbientSenseThreshold.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slAmbientSenseThreshold.KnobImage = ((System.Drawing.Image)(resources.GetObject("slAmbientSenseThreshold.KnobImage")));
            this.slAmbientSenseThreshold.KnobSize = new System.Drawing.Size(14, 23);
            this.slAmbientSenseThreshold.Location = new System.Drawing.Point(40, 79);
            this.slAmbientSenseThreshold.Name = "slAmbientSenseThreshold";
            this.slAmbientSenseThreshold.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slAmbientSenseThreshold.RelativePos = 0.5D;
            this.slAmbientSenseThreshold.Run = 190;
            this.slAmbientSenseThreshold.Size = new System.Drawing.Size(16, 197);
            this.slAmbientSenseThreshold.Span = 24;
            this.slAmbientSenseThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slAmbientSenseThreshold.SVMax = "0";
            this.slAmbientSenseThreshold.SVMin = "-80";
            this.slAmbientSenseThreshold.TabIndex = 44;
            this.slAmbientSenseThreshold.TickLabels = false;
            this.slAmbientSenseThreshold.ToolTipText = null;
            // 
            // lbldB
            // 
            this.lbldB.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lbldB.ForeColor = System.Drawing.Color.DarkGray;
            this.lbldB.Location = new System.Drawing.Point(62, 273);
            this.lbldB.Name = "lbldB";
            this.lbldB.Size = new System.Drawing.Size(18, 5);
            this.lbldB.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lbldB.TabIndex = 55;
            this.lbldB.TabStop = false;
            this.lbldB.Text = "dB";
            this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbldB.ToolTipText = null;
            // 
            // lblAmbientLeveler
            // 
            this.lblAmbientLeveler.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAmbientLeveler.ForeColor = System.Drawing.Color.White;
            this.lblAmbientLeveler.Location = new System.Drawing.Point(33, 8);
            this.lblAmbientLeveler.Name = "lblAmbientLeveler";
            this.lblAmbientLeveler.Size = new System.Drawing.Size(140, 12);
            this.lblAmbientLeveler.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmbientLeveler.TabIndex = 8;
            this.lblAmbientLeveler.TabStop = false;
            this.lblAmbientLeveler.Text = "CH1 Ambient Leveler";
            this.lblAmbientLeveler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAmbientLeveler.ToolTipText = null;
            // 
            // lblForce
            // 
            this.lblForce.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblForce.ForeColor = System.Drawing.Color.White;
            this.lblForce.Location = new System.Drawing.Point(33, 33);
            this.lblForce.Name = "lblForce";
            this.lblForce.Size = new System.Drawing.Size(40, 7);
            this.lblForce.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblForce.TabIndex = 23;
            this.lblForce.TabStop = false;
            this.lblForce.Text = "FORCE";
            this.lblForce.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblForce.ToolTipText = null;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(245, 17);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(50, 7);
            this.lblStatus.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblStatus.TabIndex = 27;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "STATUS";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.ToolTipText = null;
            // 
            // ilStatus
            // 
            this.ilStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(54)))), ((int)(((byte)(77)))));
            this.ilStatus.Location = new System.Drawing.Point(234, 17);
            minMaxImg7.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.greenLED_OFF_9x7));
            minMaxImg7.MaxString = "0";
            minMaxImg7.MinString = "0";
            minMaxImg8.Image = ((System.Drawing.Image)(WelneTix.Properties.Resources.greenLED_ON_9x7));
            minMaxImg8.MaxString = "1";
            minMaxImg8.MinString = "1";
            this.ilStatus.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg7,
        minMaxImg8};
            this.ilStatus.Name = "ilStatus";
            this.ilStatus.Size = new System.Drawing.Size(9, 7);
            this.ilStatus.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilStatus.TabIndex = 39;
            this.ilStatus.TabStop = false;
            this.ilStatus.ToolTipText = null;
            // 
            // tmLevels
            // 
            this.tmLevels.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Right;
            this.tmLevels.DisplayLabels = true;
            this.tmLevels.DisplayTicks = true;
            this.tmLevels.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.tmLevels.ForeColor = System.Drawing.Color.White;
            this.tmLevels.HighMargin = 2;
            this.tmLevels.LabelOffset = 2;
            this.tmLevels.LeftMargin = 0;
            this.tmLevels.Location = new System.Drawing.Point(56, 97);
            this.tmLevels.LowMargin = 4;
            this.tmLevels.MajorTickColor = System.Drawing.Color.White;
            this.tmLevels.MajorTickCount = 5;
            this.tmLevels.MajorTickLength = 6;
            this.tmLevels.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Horizontal;
            this.tmLevels.MinorSplit = true;
            this.tmLevels.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmLevels.MinorTickCount = 4;
            this.tmLevels.MinorTickLength = 4;
            this.tmLevels.Name = "tmLevels";
            this.tmLevels.RightMargin = 0;
            this.tmLevels.Size = new System.Drawing.Size(30, 175);
            this.tmLevels.TabIndex = 46;
            this.tmLevels.TabStop = false;
            this.tmLevels.TickLabels = new string[] {
        "0",
        "20",
        "40",
        "60",
        "80"};
            this.tmLevels.TickThickness = 1;
            this.tmLevels.ToolTipText = null;
            // 
            // lblProgram
            // 
            this.lblProgram.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblProgram.ForeColor = System.Drawing.Color.White;
            this.lblProgram.Location = new System.Drawing.Point(80, 53);
            this.lblProgram.Name = "lblProgram";
            this.lblProgram.Size = new System.Drawing.Size(50, 7);
            this.lblProgram.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblProgram.TabIndex = 49;
            this.lblProgram.TabStop = false;
            this.lblProgram.Text = "PROGRAM";
            this.lblProgram.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProgram.ToolTipText = null;
            // 
            // lblGap
            // 
            this.lblGap.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblGap.ForeColor = System.Drawing.Color.White;
            this.lblGap.Location = new System.Drawing.Point(80, 61);
            this.lblGap.Name = "lblGap";
            this.lblGap.Size = new System.Drawing.Size(50, 7);
            this.lblGap.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblGap.TabIndex = 50;
            this.lblGap.TabStop = false;
            this.lblGap.Text = "GAP";
            this.lblGap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGap.ToolTipText = null;
            // 
            // lblThreshold2
            // 
            this.lblThreshold2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblThreshold2.ForeColor = System.Drawing.Color.White;
            this.lblThreshold2.Location = new System.Drawing.Point(80, 70);
            this.lblThreshold2.Name = "lblThreshold2";
            this.lblThreshold2.Size = new System.Drawing.Size(60, 7);
            this.lblThreshold2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblThreshold2.TabIndex = 51;
            this.lblThreshold2.TabStop = false;
            this.lblThreshold2.Text = "THRESHOLD";
            this.lblThreshold2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblThreshold2.ToolTipText = null;
            // 
            // lblAmpOutputTEXT
            // 
            this.lblAmpOutputTEXT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblAmpOutputTEXT.BackgroundImage")));
            this.lblAmpOutputTEXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpOutputTEXT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAmpOutputTEXT.Location = new System.Drawing.Point(19, 137);
            this.lblAmpOutputTEXT.Name = "lblAmpOutputTEXT";
            this.lblAmpOutputTEXT.Size = new System.Drawing.Size(5, 73);
            this.lblAmpOutputTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmpOutputTEXT.TabIndex = 57;
            this.lblAmpOutputTEXT.TabStop = false;
            this.lblAmpOutputTEXT.Text = null;
            this.lblAmpOutputTEXT.ToolTipText = null;
            // 
            // lblAmbient
            // 
            this.lblAmbient.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblAmbient.ForeColor = System.Drawing.Color.White;
            this.lblAmbient.Location = new System.Drawing.Point(10, 53);
            this.lblAmbient.Name = "lblAmbient";
            this.lblAmbient.Size = new System.Drawing.Size(50, 7);
            this.lblAmbient.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAmbient.TabIndex = 52;
            this.lblAmbient.TabStop = false;
            this.lblAmbient.Text = "AMBIENT";
            this.lblAmbient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAmbient.ToolTipText = null;
            // 
            // gmOutput
            // 
            this.gmOutput.BackColor = System.Drawing.Color.Black;
            this.gmOutput.BackColor1 = System.Drawing.Color.Black;
            this.gmOutput.BackColor2 = System.Drawing.Color.Gray;
            this.gmOutput.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gmOutput.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutput.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput.Location = new System.Drawing.Point(27, 101);
            this.gmOutput.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput.MaxValue = 0D;
            this.gmOutput.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput.MinValue = -80D;
            this.gmOutput.Name = "gmOutput";
            this.gmOutput.PeakColor = System.Drawing.Color.DodgerBlue;
            this.gmOutput.Size = new System.Drawing.Size(10, 151);
            this.gmOutput.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutput.TabIndex = 56;
            this.gmOutput.TabStop = false;
            this.gmOutput.ToolTipText = null;
            // 
            // lblSense
            // 
            this.lblSense.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblSense.ForeColor = System.Drawing.Color.White;
            this.lblSense.Location = new System.Drawing.Point(10, 61);
            this.lblSense.Name = "lblSense";
            this.lblSense.Size = new System.Drawing.Size(50, 7);
            this.lblSense.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSense.TabIndex = 53;
            this.lblSense.TabStop = false;
            this.lblSense.Text = "SENSE";
            this.lblSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSense.ToolTipText = null;
            // 
            // lblThreshold
            // 
            this.lblThreshold.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblThreshold.ForeColor = System.Drawing.Color.White;
            this.lblThreshold.Location = new System.Drawing.Point(0, 70);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(60, 7);
            this.lblThreshold.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblThreshold.TabIndex = 54;
            this.lblThreshold.TabStop = false;
            this.lblThreshold.Text = "THRESHOLD";
            this.lblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblThreshold.ToolTipText = null;
            // 
            // teltaNexLabel1
            // 
            this.teltaNexLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel1.BackgroundImage")));
            this.teltaNexLabel1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel1.Location = new System.Drawing.Point(93, 104);
            this.teltaNexLabel1.Name = "teltaNexLabel1";
            this.teltaNexLabel1.Size = new System.Drawing.Size(3, 150);
            this.teltaNexLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel1.TabIndex = 48;
            this.teltaNexLabel1.TabStop = false;
            this.teltaNexLabel1.Text = "";
            this.teltaNexLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel1.ToolTipText = null;
            // 
            // teltaNexLabel2
            // 
            this.teltaNexLabel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel2.BackgroundImage")));
            this.teltaNexLabel2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel2.Location = new System.Drawing.Point(47, 104);
            this.teltaNexLabel2.Name = "teltaNexLabel2";
            this.teltaNexLabel2.Size = new System.Drawing.Size(3, 150);
            this.teltaNexLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel2.TabIndex = 45;
            this.teltaNexLabel2.TabStop = false;
            this.teltaNexLabel2.Text = "";
            this.teltaNexLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel2.ToolTipText = null;
            // 
            // slGainMin
            // 
            this.slGainMin.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slGainMin.AutoValueLocation")));
            this.slGainMin.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slGainMin.BumpDnImage")));
            this.slGainMin.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slGainMin.BumpDnPImage")));
            this.slGainMin.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slGainMin.BumpUpImage")));
            this.slGainMin.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slGainMin.BumpUpPImage")));
            this.slGainMin.ChannelColor = System.Drawing.Color.Transparent;
            this.slGainMin.ChannelEnd = 0.85F;
            this.slGainMin.ChannelStart = 0.14F;
            this.slGainMin.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slGainMin.ChannelWidth = 0F;
            this.slGainMin.DisplayPopupValue = true;
            this.slGainMin.DisplayTicks = false;
            this.slGainMin.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slGainMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slGainMin.Format = "0.0";
            this.slGainMin.Increment = 0.5D;
            this.slGainMin.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slGainMin.KnobImage = ((System.Drawing.Image)(resources.GetObject("slGainMin.KnobImage")));
            this.slGainMin.KnobSize = new System.Drawing.Size(14, 23);
            this.slGainMin.Location = new System.Drawing.Point(207, 199);
            this.slGainMin.Name = "slGainMin";
            this.slGainMin.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slGainMin.OverrideAlert = true;
            this.slGainMin.RelativePos = 0.5D;
            this.slGainMin.Run = 190;
            this.slGainMin.Size = new System.Drawing.Size(16, 88);
            this.slGainMin.Span = 24;
            this.slGainMin.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slGainMin.SVMax = "0";
            this.slGainMin.SVMin = "-20";
            this.slGainMin.TabIndex = 69;
            this.slGainMin.TickLabels = false;
            this.slGainMin.ToolTipText = null;
            // 
            // slGainMax
            // 
            this.slGainMax.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slGainMax.AutoValueLocation")));
            this.slGainMax.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slGainMax.BumpDnImage")));
            this.slGainMax.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slGainMax.BumpDnPImage")));
            this.slGainMax.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slGainMax.BumpUpImage")));
            this.slGainMax.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slGainMax.BumpUpPImage")));
            this.slGainMax.ChannelColor = System.Drawing.Color.Transparent;
            this.slGainMax.ChannelEnd = 0.85F;
            this.slGainMax.ChannelStart = 0.14F;
            this.slGainMax.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.regular;
            this.slGainMax.ChannelWidth = 0F;
            this.slGainMax.DisplayPopupValue = true;
            this.slGainMax.DisplayTicks = false;
            this.slGainMax.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slGainMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.slGainMax.Format = "0.0";
            this.slGainMax.Increment = 0.5D;
            this.slGainMax.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.ArrowKeys;
            this.slGainMax.KnobImage = ((System.Drawing.Image)(resources.GetObject("slGainMax.KnobImage")));
            this.slGainMax.KnobSize = new System.Drawing.Size(14, 23);
            this.slGainMax.Location = new System.Drawing.Point(249, 137);
            this.slGainMax.Name = "slGainMax";
            this.slGainMax.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Horizontal;
            this.slGainMax.OverrideAlert = true;
            this.slGainMax.RelativePos = 0.5D;
            this.slGainMax.Run = 190;
            this.slGainMax.Size = new System.Drawing.Size(16, 88);
            this.slGainMax.Span = 24;
            this.slGainMax.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.slGainMax.SVMax = "20";
            this.slGainMax.SVMin = "0";
            this.slGainMax.TabIndex = 67;
            this.slGainMax.TickLabels = false;
            this.slGainMax.ToolTipText = null;
            // 
            // teltaNexLabel25
            // 
            this.teltaNexLabel25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel25.BackgroundImage")));
            this.teltaNexLabel25.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel25.Location = new System.Drawing.Point(214, 214);
            this.teltaNexLabel25.Name = "teltaNexLabel25";
            this.teltaNexLabel25.Size = new System.Drawing.Size(3, 63);
            this.teltaNexLabel25.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel25.TabIndex = 70;
            this.teltaNexLabel25.TabStop = false;
            this.teltaNexLabel25.Text = "";
            this.teltaNexLabel25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel25.ToolTipText = null;
            // 
            // teltaNexLabel24
            // 
            this.teltaNexLabel24.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexLabel24.BackgroundImage")));
            this.teltaNexLabel24.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.teltaNexLabel24.Location = new System.Drawing.Point(256, 149);
            this.teltaNexLabel24.Name = "teltaNexLabel24";
            this.teltaNexLabel24.Size = new System.Drawing.Size(3, 63);
            this.teltaNexLabel24.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexLabel24.TabIndex = 68;
            this.teltaNexLabel24.TabStop = false;
            this.teltaNexLabel24.Text = "";
            this.teltaNexLabel24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.teltaNexLabel24.ToolTipText = null;
            // 
            // lblMode
            // 
            this.lblMode.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
            this.lblMode.ForeColor = System.Drawing.Color.White;
            this.lblMode.Location = new System.Drawing.Point(481, 316);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(40, 7);
            this.lblMode.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblMode.TabIndex = 43;
            this.lblMode.TabStop = false;
            this.lblMode.Text = "MODE";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMode.ToolTipText = null;
            // 
            // cbMode
            // 
            this.cbMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.cbMode.ForeColor = System.Drawing.Color.Black;
            this.cbMode.Location = new System.Drawing.Point(526, 310);
            this.cbMode.Name = "cbMode";
            this.cbMode.SelectedItemColor = System.Drawing.SystemColors.Highlight;
            this.cbMode.Size = new System.Drawing.Size(121, 18);
            this.cbMode.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.cbMode.TabIndex = 42;
            this.cbMode.ToolTipText = null;
            this.cbMode.ValueArray = new TELTANEX.VALRIBEX.Controls.DiscreteItem[0];
            // 
            // AmbientLeveler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(300, 266);
            this.ClientSize = new System.Drawing.Size(654, 357);
            this.Controls.Add(this.pnlBackground);
            this.Name = "AmbientLeveler";
            this.Text = "AmbientLeveler";
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCH2)).EndInit();
            this.pnlCH2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ilForcedOff2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForceOff2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGain2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGainReduction2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmInputRouterRMS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSec2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForce2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMax2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmMinMax2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGapForcePeriod2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spGapForcePeriod2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSenseDelay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSenseDelay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpansionRatio2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spExpansionRatio2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slProgramGapThreshold2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slAmbientSenseThreshold2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbientLeveler2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForce2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmLevels2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGap2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpOutputTEXT2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbient2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSense2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMin2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMax2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCH1)).EndInit();
            this.pnlCH1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ilForcedOff1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForceOff1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmInputRouterRMS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmGainReduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexTickMarker1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmMinMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGapForcePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spGapForcePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSenseDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSenseDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpansionRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spExpansionRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slProgramGapThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slAmbientSenseThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbldB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbientLeveler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpOutputTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmbient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gmOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGainMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
