using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;


namespace RalbeLor
{
    public partial class ProductFormDSi2
    {
        private void InitializeComponent()
        {
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg1 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg2 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg3 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg4 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg5 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg6 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg7 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg8 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
            pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            pnlAES67 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            ledSecondaryStatus = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ledPrimaryStatus = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ledLocked = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            lblSecondaryStatus = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblPrimaryStatus = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblLocled = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblAES67 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblLogo = new TELTANEX.VALRIBEX.GraphicsControls.TeltaNexBitmap();
            pnlInputMeters = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            lblInputClip = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblINTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            tmInputMeters = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            pnlInputMeter3 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            lblInput3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmInputRMS3 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmInputPeak3 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilInputClip3 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlInputMeter4 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            lblInput4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmInputRMS4 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmInputPeak4 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilInputClip4 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlInputMeter2 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            lblInput2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmInputRMS2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmInputPeak2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilInputClip2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlInputMeter1 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            lblInput1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmInputRMS1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmInputPeak1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilInputClip1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlOutput = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            pnlOutputMeters = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            lblFaultTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblTempTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblLimitTEXT1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblReadyTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            tmOutputMeters = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            lblOutputClip = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblOutTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            pnlOutputMeter3 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            ilFault3 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            lblIndicator3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmOutputRMS3 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilOutputClip3 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            gmOutputPeak3 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilReady3 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilLimit3 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilThermal3 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlOutputMeter4 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            ilFault4 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            lblIndicator4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmOutputRMS4 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilOutputClip4 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            gmOutputPeak4 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilReady4 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilLimit4 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilThermal4 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlOutputMeter2 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            ilFault2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            lblIndicator2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmOutputRMS2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilOutputClip2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            gmOutputPeak2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilReady2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilLimit2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilThermal2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlOutputMeter1 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            ilFault1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            lblIndicator1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmOutputRMS1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilOutputClip1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            gmOutputPeak1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ilReady1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilLimit1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilThermal1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            pnlFaders = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            teltaNexLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblLink34Text = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblLink23Text = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblLink12Text = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            btnLink34 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            btnLink23 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            btnLink12 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            ilLink34 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilLink23 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            ilLink12 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
            lblLevelTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            pnlAttenuator4 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            slFader4 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            lblChannel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            btnMute4 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            pnlAttenuator3 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            slFader3 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            lblChannel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            btnMute3 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            pnlAttenuator2 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            slFader2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            lblChannel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            btnMute2 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            pnlAttenuator1 = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            slFader1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            lblChannel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            btnMute1 = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            tmInputLevel = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            btnCollapse = new System.Windows.Forms.Button();
            pnlNormal = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            teltaNexLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            teltaNexLabelSpeakerTuning = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            pnlPresetSection = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            teltaNexOnOffLabelsButton = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            btnSpkrTuning = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            btnAmpInfo = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            btnSigGen = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            lblPresetSelect = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            btnPresetStore = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            btnPresetRecall = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            pnlChannel1PI = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            piAmp1 = new CyriTix.AlberoProgIcon();
            piTuningName1 = new CyriTix.AlberoProgIcon();
            lblChanOut1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            piXOver1 = new CyriTix.AlberoProgIcon();
            piOutEQ1 = new CyriTix.AlberoProgIcon();
            piInEQ1 = new CyriTix.AlberoProgIcon();
            piOutDelay1 = new CyriTix.AlberoProgIcon();
            piInDelay1 = new CyriTix.AlberoProgIcon();
            piInput1 = new CyriTix.AlberoProgIcon();
            piLimit1 = new CyriTix.AlberoProgIcon();
            lblChanIn1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            pnlChannel2PI = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            piAmp2 = new CyriTix.AlberoProgIcon();
            piTuningName2 = new CyriTix.AlberoProgIcon();
            lblChanOut2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            piXOver2 = new CyriTix.AlberoProgIcon();
            piOutEQ2 = new CyriTix.AlberoProgIcon();
            piInEQ2 = new CyriTix.AlberoProgIcon();
            piOutDelay2 = new CyriTix.AlberoProgIcon();
            piInDelay2 = new CyriTix.AlberoProgIcon();
            piInput2 = new CyriTix.AlberoProgIcon();
            piLimit2 = new CyriTix.AlberoProgIcon();
            lblChanIn2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            pnlChannel3PI = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            piAmp3 = new CyriTix.AlberoProgIcon();
            piTuningName3 = new CyriTix.AlberoProgIcon();
            lblChanOut3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            piXOver3 = new CyriTix.AlberoProgIcon();
            piOutEQ3 = new CyriTix.AlberoProgIcon();
            piInEQ3 = new CyriTix.AlberoProgIcon();
            piOutDelay3 = new CyriTix.AlberoProgIcon();
            piInDelay3 = new CyriTix.AlberoProgIcon();
            piInput3 = new CyriTix.AlberoProgIcon();
            piLimit3 = new CyriTix.AlberoProgIcon();
            lblChanIn3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblModeTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblOutDelayTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblOutEQTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblXOverTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblInEQTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblInDelayTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblInputTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            piModeSelect = new CyriTix.AlberoProgIcon();
            pnlActiveHelp = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            lblHelp = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblLimitTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            pnlChannel4PI = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            piAmp4 = new CyriTix.AlberoProgIcon();
            piTuningName4 = new CyriTix.AlberoProgIcon();
            lblChanOut4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            piXOver4 = new CyriTix.AlberoProgIcon();
            piOutEQ4 = new CyriTix.AlberoProgIcon();
            piInEQ4 = new CyriTix.AlberoProgIcon();
            piOutDelay4 = new CyriTix.AlberoProgIcon();
            piInDelay4 = new CyriTix.AlberoProgIcon();
            piInput4 = new CyriTix.AlberoProgIcon();
            piLimit4 = new CyriTix.AlberoProgIcon();
            lblChanIn4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblBridged2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            lblBridged4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            gmGRC3 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmGRC4 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmGRC8 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmGRC7 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmGRC6 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmGRC5 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmGRC2 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            gmGRC1 = new TELTANEX.VALRIBEX.Controls.TeltaNexSegMeter2();
            ((System.ComponentModel.ISupportInitialize)this.pnlBackground).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pnlAES67).BeginInit();
            this.pnlAES67.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ledSecondaryStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ledPrimaryStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ledLocked).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblSecondaryStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblPrimaryStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLocled).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblAES67).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLogo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlInputMeters).BeginInit();
            this.pnlInputMeters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lblInputClip).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblINTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tmInputMeters).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlInputMeter3).BeginInit();
            this.pnlInputMeter3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lblInput3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputRMS3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputPeak3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilInputClip3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlInputMeter4).BeginInit();
            this.pnlInputMeter4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lblInput4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputRMS4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputPeak4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilInputClip4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlInputMeter2).BeginInit();
            this.pnlInputMeter2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lblInput2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputRMS2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputPeak2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilInputClip2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlInputMeter1).BeginInit();
            this.pnlInputMeter1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lblInput1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputRMS1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmInputPeak1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilInputClip1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlOutput).BeginInit();
            this.pnlOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pnlOutputMeters).BeginInit();
            this.pnlOutputMeters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lblFaultTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblTempTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLimitTEXT1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblReadyTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tmOutputMeters).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblOutputClip).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblOutTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlOutputMeter3).BeginInit();
            this.pnlOutputMeter3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ilFault3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblIndicator3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputRMS3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilOutputClip3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputPeak3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilReady3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilLimit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilThermal3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlOutputMeter4).BeginInit();
            this.pnlOutputMeter4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ilFault4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblIndicator4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputRMS4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilOutputClip4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputPeak4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilReady4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilLimit4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilThermal4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlOutputMeter2).BeginInit();
            this.pnlOutputMeter2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ilFault2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblIndicator2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputRMS2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilOutputClip2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputPeak2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilReady2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilLimit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilThermal2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlOutputMeter1).BeginInit();
            this.pnlOutputMeter1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ilFault1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblIndicator1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputRMS1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilOutputClip1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmOutputPeak1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilReady1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilLimit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilThermal1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlFaders).BeginInit();
            this.pnlFaders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.teltaNexLabel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLink34Text).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLink23Text).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLink12Text).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnLink34).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnLink23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnLink12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilLink34).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilLink23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ilLink12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLevelTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlAttenuator4).BeginInit();
            this.pnlAttenuator4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.slFader4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChannel4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnMute4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlAttenuator3).BeginInit();
            this.pnlAttenuator3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.slFader3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChannel3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnMute3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlAttenuator2).BeginInit();
            this.pnlAttenuator2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.slFader2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChannel2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnMute2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlAttenuator1).BeginInit();
            this.pnlAttenuator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.slFader1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChannel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnMute1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tmInputLevel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlNormal).BeginInit();
            this.pnlNormal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.teltaNexLabel2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.teltaNexLabelSpeakerTuning).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlPresetSection).BeginInit();
            this.pnlPresetSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.teltaNexOnOffLabelsButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnSpkrTuning).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnAmpInfo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnSigGen).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblPresetSelect).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnPresetStore).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnPresetRecall).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlChannel1PI).BeginInit();
            this.pnlChannel1PI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.piAmp1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piTuningName1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanOut1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piXOver1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutEQ1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInEQ1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutDelay1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInDelay1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInput1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piLimit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanIn1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlChannel2PI).BeginInit();
            this.pnlChannel2PI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.piAmp2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piTuningName2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanOut2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piXOver2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutEQ2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInEQ2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutDelay2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInDelay2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInput2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piLimit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanIn2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlChannel3PI).BeginInit();
            this.pnlChannel3PI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.piAmp3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piTuningName3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanOut3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piXOver3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutEQ3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInEQ3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutDelay3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInDelay3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInput3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piLimit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanIn3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblModeTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblOutDelayTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblOutEQTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblXOverTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblInEQTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblInDelayTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblInputTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piModeSelect).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlActiveHelp).BeginInit();
            this.pnlActiveHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lblHelp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblLimitTEXT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlChannel4PI).BeginInit();
            this.pnlChannel4PI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.piAmp4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piTuningName4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanOut4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piXOver4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutEQ4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInEQ4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piOutDelay4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInDelay4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piInput4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.piLimit4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblChanIn4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblBridged2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblBridged4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gmGRC1).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.AutoSize = true;
            this.pnlBackground.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlBackground.BorderDraw = true;
            this.pnlBackground.Controls.Add(this.pnlAES67);
            this.pnlBackground.Controls.Add(this.lblLogo);
            this.pnlBackground.Controls.Add(this.pnlInputMeters);
            this.pnlBackground.Controls.Add(this.pnlOutput);
            this.pnlBackground.Controls.Add(this.btnCollapse);
            this.pnlBackground.Controls.Add(this.pnlNormal);
            this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.DoNotConvert;
            this.pnlBackground.ConvertToCustomDelegate = null;
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlBackground.Location = new System.Drawing.Point(0, 24);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(1066, 318);
            this.pnlBackground.TabIndex = 2;
            // 
            // pnlAES67
            // 
            this.pnlAES67.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAES67.BackColor = System.Drawing.Color.Transparent;
            this.pnlAES67.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlAES67.BorderDraw = true;
            this.pnlAES67.Controls.Add(this.ledSecondaryStatus);
            this.pnlAES67.Controls.Add(this.ledPrimaryStatus);
            this.pnlAES67.Controls.Add(this.ledLocked);
            this.pnlAES67.Controls.Add(this.lblSecondaryStatus);
            this.pnlAES67.Controls.Add(this.lblPrimaryStatus);
            this.pnlAES67.Controls.Add(this.lblLocled);
            this.pnlAES67.Controls.Add(this.lblAES67);
            this.pnlAES67.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.DoNotConvert;
            this.pnlAES67.ConvertToCustomDelegate = null;
            this.pnlAES67.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlAES67.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlAES67.Location = new System.Drawing.Point(12, 179);
            this.pnlAES67.Name = "pnlAES67";
            this.pnlAES67.Size = new System.Drawing.Size(143, 98);
            this.pnlAES67.TabIndex = 202;
            // 
            // ledSecondaryStatus
            // 
            this.ledSecondaryStatus.AllowWritableDragDrop = true;
            this.ledSecondaryStatus.DrawControlHalo = false;
            this.ledSecondaryStatus.Location = new System.Drawing.Point(125, 60);
            this.ledSecondaryStatus.ManualOverrideAlert = false;
            minMaxImg1.Image = global::RalbeLor.Properties.Resources.LED_OFF_AH;
            minMaxImg1.MaxString = "Not connected";
            minMaxImg1.MinString = "Not connected";
            minMaxImg2.Image = global::RalbeLor.Properties.Resources.LED_ON_AH;
            minMaxImg2.MaxString = "connected";
            minMaxImg2.MinString = "connected";
            this.ledSecondaryStatus.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg1,
        minMaxImg2};
            this.ledSecondaryStatus.Name = "ledSecondaryStatus";
            this.ledSecondaryStatus.Size = new System.Drawing.Size(10, 10);
            this.ledSecondaryStatus.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ledSecondaryStatus.TabIndex = 211;
            this.ledSecondaryStatus.TabStop = false;
            this.ledSecondaryStatus.Tag = "2";
            this.ledSecondaryStatus.ToolTipText = null;
            // 
            // ledPrimaryStatus
            // 
            this.ledPrimaryStatus.AllowWritableDragDrop = true;
            this.ledPrimaryStatus.DrawControlHalo = false;
            this.ledPrimaryStatus.Location = new System.Drawing.Point(125, 40);
            this.ledPrimaryStatus.ManualOverrideAlert = false;
            minMaxImg3.Image = global::RalbeLor.Properties.Resources.LED_OFF_AH;
            minMaxImg3.MaxString = "Not connected";
            minMaxImg3.MinString = "Not connected";
            minMaxImg4.Image = global::RalbeLor.Properties.Resources.LED_ON_AH;
            minMaxImg4.MaxString = "connected";
            minMaxImg4.MinString = "connected";
            this.ledPrimaryStatus.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg3,
        minMaxImg4};
            this.ledPrimaryStatus.Name = "ledPrimaryStatus";
            this.ledPrimaryStatus.Size = new System.Drawing.Size(10, 10);
            this.ledPrimaryStatus.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ledPrimaryStatus.TabIndex = 209;
            this.ledPrimaryStatus.TabStop = false;
            this.ledPrimaryStatus.Tag = "2";
            this.ledPrimaryStatus.ToolTipText = null;
            // 
            // ledLocked
            // 
            this.ledLocked.AllowWritableDragDrop = true;
            this.ledLocked.DrawControlHalo = false;
            this.ledLocked.Location = new System.Drawing.Point(125, 20);
            this.ledLocked.ManualOverrideAlert = false;
            minMaxImg5.Image = global::RalbeLor.Properties.Resources.LED_OFF_AH;
            minMaxImg5.MaxString = "Off";
            minMaxImg5.MinString = "Off";
            minMaxImg6.Image = global::RalbeLor.Properties.Resources.LED_ON_AH;
            minMaxImg6.MaxString = "On";
            minMaxImg6.MinString = "On";
            this.ledLocked.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg5,
        minMaxImg6};
            this.ledLocked.Name = "ledLocked";
            this.ledLocked.Size = new System.Drawing.Size(10, 10);
            this.ledLocked.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ledLocked.TabIndex = 192;
            this.ledLocked.TabStop = false;
            this.ledLocked.Tag = "2";
            this.ledLocked.ToolTipText = null;
            // 
            // lblSecondaryStatus
            // 
            this.lblSecondaryStatus.AllowWritableDragDrop = true;
            this.lblSecondaryStatus.DrawControlHalo = false;
            this.lblSecondaryStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondaryStatus.ForeColor = System.Drawing.Color.White;
            this.lblSecondaryStatus.Location = new System.Drawing.Point(-10, 60);
            this.lblSecondaryStatus.ManualOverrideAlert = false;
            this.lblSecondaryStatus.Name = "lblSecondaryStatus";
            this.lblSecondaryStatus.Size = new System.Drawing.Size(120, 10);
            this.lblSecondaryStatus.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblSecondaryStatus.TabIndex = 206;
            this.lblSecondaryStatus.TabStop = false;
            this.lblSecondaryStatus.Text = "Secondary Status:";
            this.lblSecondaryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSecondaryStatus.ToolTipText = null;
            // 
            // lblPrimaryStatus
            // 
            this.lblPrimaryStatus.AllowWritableDragDrop = true;
            this.lblPrimaryStatus.DrawControlHalo = false;
            this.lblPrimaryStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimaryStatus.ForeColor = System.Drawing.Color.White;
            this.lblPrimaryStatus.Location = new System.Drawing.Point(11, 40);
            this.lblPrimaryStatus.ManualOverrideAlert = false;
            this.lblPrimaryStatus.Name = "lblPrimaryStatus";
            this.lblPrimaryStatus.Size = new System.Drawing.Size(100, 10);
            this.lblPrimaryStatus.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblPrimaryStatus.TabIndex = 205;
            this.lblPrimaryStatus.TabStop = false;
            this.lblPrimaryStatus.Text = "Primary Status:";
            this.lblPrimaryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPrimaryStatus.ToolTipText = null;
            // 
            // lblLocled
            // 
            this.lblLocled.AllowWritableDragDrop = true;
            this.lblLocled.DrawControlHalo = false;
            this.lblLocled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocled.ForeColor = System.Drawing.Color.White;
            this.lblLocled.Location = new System.Drawing.Point(61, 20);
            this.lblLocled.ManualOverrideAlert = false;
            this.lblLocled.Name = "lblLocled";
            this.lblLocled.Size = new System.Drawing.Size(50, 10);
            this.lblLocled.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblLocled.TabIndex = 204;
            this.lblLocled.TabStop = false;
            this.lblLocled.Text = "Locked:";
            this.lblLocled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLocled.ToolTipText = null;
            // 
            // lblAES67
            // 
            this.lblAES67.AllowWritableDragDrop = true;
            this.lblAES67.DrawControlHalo = false;
            this.lblAES67.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAES67.ForeColor = System.Drawing.Color.White;
            this.lblAES67.Location = new System.Drawing.Point(65, 2);
            this.lblAES67.ManualOverrideAlert = false;
            this.lblAES67.Name = "lblAES67";
            this.lblAES67.Size = new System.Drawing.Size(48, 10);
            this.lblAES67.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblAES67.TabIndex = 202;
            this.lblAES67.TabStop = false;
            this.lblAES67.Text = "AES 67";
            this.lblAES67.ToolTipText = null;
            // 
            // lblLogo
            // 
            this.lblLogo.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblLogo.BorderColor = System.Drawing.Color.Transparent;
            this.lblLogo.Image = global::RalbeLor.Properties.Resources.DRADETIA_Professional;
            this.lblLogo.Location = new System.Drawing.Point(10, 283);
            this.lblLogo.ManualOverrideAlert = false;
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(31, 32);
            this.lblLogo.TabIndex = 189;
            this.lblLogo.TabStop = false;
            this.lblLogo.ToolTipText = null;
            this.lblLogo.DoubleClick += new System.EventHandler(this.lblLogo_DoubleClick);
            // 
            // pnlInputMeters
            // 
            this.pnlInputMeters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlInputMeters.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputMeters.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlInputMeters.BorderDraw = true;
            this.pnlInputMeters.Controls.Add(this.lblInputClip);
            this.pnlInputMeters.Controls.Add(this.lblINTEXT);
            this.pnlInputMeters.Controls.Add(this.tmInputMeters);
            this.pnlInputMeters.Controls.Add(this.pnlInputMeter3);
            this.pnlInputMeters.Controls.Add(this.pnlInputMeter4);
            this.pnlInputMeters.Controls.Add(this.pnlInputMeter2);
            this.pnlInputMeters.Controls.Add(this.pnlInputMeter1);
            this.pnlInputMeters.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.DoNotConvert;
            this.pnlInputMeters.ConvertToCustomDelegate = null;
            this.pnlInputMeters.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlInputMeters.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlInputMeters.Location = new System.Drawing.Point(13, 11);
            this.pnlInputMeters.Name = "pnlInputMeters";
            this.pnlInputMeters.Size = new System.Drawing.Size(156, 159);
            this.pnlInputMeters.TabIndex = 152;
            // 
            // lblInputClip
            // 
            this.lblInputClip.AllowWritableDragDrop = true;
            this.lblInputClip.DrawControlHalo = false;
            this.lblInputClip.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInputClip.ForeColor = System.Drawing.Color.White;
            this.lblInputClip.Location = new System.Drawing.Point(51, 17);
            this.lblInputClip.ManualOverrideAlert = false;
            this.lblInputClip.Name = "lblInputClip";
            this.lblInputClip.Size = new System.Drawing.Size(42, 10);
            this.lblInputClip.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblInputClip.TabIndex = 191;
            this.lblInputClip.TabStop = false;
            this.lblInputClip.Text = "CLIP";
            this.lblInputClip.ToolTipText = null;
            // 
            // lblINTEXT
            // 
            this.lblINTEXT.AllowWritableDragDrop = true;
            this.lblINTEXT.DrawControlHalo = false;
            this.lblINTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblINTEXT.ForeColor = System.Drawing.Color.White;
            this.lblINTEXT.Location = new System.Drawing.Point(52, 5);
            this.lblINTEXT.ManualOverrideAlert = false;
            this.lblINTEXT.Name = "lblINTEXT";
            this.lblINTEXT.Size = new System.Drawing.Size(40, 10);
            this.lblINTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblINTEXT.TabIndex = 16;
            this.lblINTEXT.TabStop = false;
            this.lblINTEXT.Text = "INPUT";
            this.lblINTEXT.ToolTipText = null;
            // 
            // tmInputMeters
            // 
            this.tmInputMeters.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Right;
            this.tmInputMeters.DisplayLabels = true;
            this.tmInputMeters.DisplayTicks = true;
            this.tmInputMeters.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.tmInputMeters.ForeColor = System.Drawing.Color.White;
            this.tmInputMeters.HighMargin = 0;
            this.tmInputMeters.LabelOffset = 4;
            this.tmInputMeters.LeftMargin = 0;
            this.tmInputMeters.Location = new System.Drawing.Point(59, 27);
            this.tmInputMeters.LowMargin = 0;
            this.tmInputMeters.MajorTickColor = System.Drawing.Color.WhiteSmoke;
            this.tmInputMeters.MajorTickCount = 5;
            this.tmInputMeters.MajorTickLength = 8;
            this.tmInputMeters.ManualOverrideAlert = false;
            this.tmInputMeters.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.tmInputMeters.MinorSplit = true;
            this.tmInputMeters.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmInputMeters.MinorTickCount = 0;
            this.tmInputMeters.MinorTickLength = 5;
            this.tmInputMeters.Name = "tmInputMeters";
            this.tmInputMeters.RightMargin = 0;
            this.tmInputMeters.Size = new System.Drawing.Size(35, 121);
            this.tmInputMeters.TabIndex = 186;
            this.tmInputMeters.TabStop = false;
            this.tmInputMeters.TickLabels = new string[] {
        "0",
        "-10",
        "-20",
        "-30",
        "-40"};
            this.tmInputMeters.TickThickness = 1;
            this.tmInputMeters.ToolTipText = null;
            // 
            // pnlInputMeter3
            // 
            this.pnlInputMeter3.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputMeter3.BorderDraw = false;
            this.pnlInputMeter3.Controls.Add(this.lblInput3);
            this.pnlInputMeter3.Controls.Add(this.gmInputRMS3);
            this.pnlInputMeter3.Controls.Add(this.gmInputPeak3);
            this.pnlInputMeter3.Controls.Add(this.ilInputClip3);
            this.pnlInputMeter3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.DoNotConvert;
            this.pnlInputMeter3.ConvertToCustomDelegate = null;
            this.pnlInputMeter3.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlInputMeter3.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlInputMeter3.Location = new System.Drawing.Point(96, 15);
            this.pnlInputMeter3.Name = "pnlInputMeter3";
            this.pnlInputMeter3.Size = new System.Drawing.Size(27, 140);
            this.pnlInputMeter3.TabIndex = 201;
            // 
            // lblInput3
            // 
            this.lblInput3.AllowWritableDragDrop = true;
            this.lblInput3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInput3.DrawControlHalo = false;
            this.lblInput3.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInput3.ForeColor = System.Drawing.Color.White;
            this.lblInput3.Location = new System.Drawing.Point(0, 123);
            this.lblInput3.ManualOverrideAlert = false;
            this.lblInput3.Name = "lblInput3";
            this.lblInput3.Size = new System.Drawing.Size(27, 17);
            this.lblInput3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblInput3.TabIndex = 166;
            this.lblInput3.TabStop = false;
            this.lblInput3.Text = "1";
            this.lblInput3.ToolTipText = null;
            // 
            // gmInputRMS3
            // 
            this.gmInputRMS3.AllowWritableDragDrop = true;
            this.gmInputRMS3.DrawControlHalo = false;
            this.gmInputRMS3.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputRMS3.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(0)))));
            this.gmInputRMS3.TeltaNexBorder = 2;
            this.gmInputRMS3.Location = new System.Drawing.Point(0, 15);
            this.gmInputRMS3.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(0)))));
            this.gmInputRMS3.ManualOverrideAlert = false;
            this.gmInputRMS3.MaxValue = 0D;
            this.gmInputRMS3.MidColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(0)))));
            this.gmInputRMS3.MinValue = -40D;
            this.gmInputRMS3.Name = "gmInputRMS3";
            this.gmInputRMS3.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputRMS3.Size = new System.Drawing.Size(20, 101);
            this.gmInputRMS3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputRMS3.TabIndex = 163;
            this.gmInputRMS3.TabStop = false;
            this.gmInputRMS3.Tag = "3";
            this.gmInputRMS3.ToolTipText = null;
            // 
            // gmInputPeak3
            // 
            this.gmInputPeak3.AllowWritableDragDrop = true;
            this.gmInputPeak3.DrawControlHalo = false;
            this.gmInputPeak3.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputPeak3.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(0)))));
            this.gmInputPeak3.TeltaNexBorder = 2;
            this.gmInputPeak3.Location = new System.Drawing.Point(18, 15);
            this.gmInputPeak3.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(0)))));
            this.gmInputPeak3.ManualOverrideAlert = false;
            this.gmInputPeak3.MaxValue = 0D;
            this.gmInputPeak3.MidColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(0)))));
            this.gmInputPeak3.MinValue = -40D;
            this.gmInputPeak3.Name = "gmInputPeak3";
            this.gmInputPeak3.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputPeak3.ScaleSpace = 10;
            this.gmInputPeak3.Size = new System.Drawing.Size(10, 101);
            this.gmInputPeak3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputPeak3.TabIndex = 164;
            this.gmInputPeak3.TabStop = false;
            this.gmInputPeak3.Tag = "3";
            this.gmInputPeak3.ToolTipText = null;
            // 
            // ilInputClip3
            // 
            this.ilInputClip3.AllowWritableDragDrop = true;
            this.ilInputClip3.DrawControlHalo = false;
            this.ilInputClip3.Location = new System.Drawing.Point(9, 0);
            this.ilInputClip3.ManualOverrideAlert = false;
            minMaxImg7.Image = global::RalbeLor.Properties.Resources.LED_OFF_AH;
            minMaxImg7.MaxString = "0";
            minMaxImg7.MinString = "0";
            minMaxImg8.Image = global::RalbeLor.Properties.Resources.LED_ON_RED;
            minMaxImg8.MaxString = "1";
            minMaxImg8.MinString = "1";
            this.ilInputClip3.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg7,
        minMaxImg8};
            this.ilInputClip3.Name = "ilInputClip3";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
        }
    }
}
