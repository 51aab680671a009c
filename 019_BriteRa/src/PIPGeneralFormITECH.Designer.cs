using System.ComponentModel;




namespace BriteRa
{
	internal partial class PIPGeneralFormITECH
    {
        private void InitializeComponent()
        {
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem73 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem64 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem72 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem55 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem71 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem46 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem70 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem37 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem69 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem28 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem68 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem19 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem10 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem66 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem7 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem65 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem4 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem1 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem2 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem3 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem5 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem6 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem20 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem21 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem22 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem23 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem24 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem25 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem26 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem27 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem29 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem30 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem31 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem32 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem33 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem34 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem35 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem36 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem38 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem39 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem40 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem41 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem42 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem43 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem44 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem45 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem47 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem48 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem49 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem50 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem51 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem52 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem53 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem54 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem56 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem57 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem58 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem59 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem60 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem61 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem62 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem63 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PIPGeneralFormITECH));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem1 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem2 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem3 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem4 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem5 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem6 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem7 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem8 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            this.lblNamePreset19 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName20 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName19 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName18 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName17 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName16 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName15 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName14 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName13 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName12 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName11 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName10 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName9 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName8 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName7 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblPresetName1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.tbChan2P19 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P20 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P12 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P16 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P13 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P14 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P17 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P15 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P11 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P18 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P19 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P20 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P12 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P16 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P13 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P14 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P17 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P15 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P11 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P18 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P9 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P10 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P6 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P3 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P4 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P7 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P5 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan2P8 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P9 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P10 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P6 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P3 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P4 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P7 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P5 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChan1P8 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.lblAmpDateCode = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpSerial = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpModel = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblFirmwareVersion = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.tbChannelLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.tbChannelLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexTextBox();
            this.pnlBackground = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
            this.lblOutputLimiterLink = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblCompressorLink = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.btnOutputLimterTie = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.btnCompressorTie = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.teltaNexLabel20 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel19 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel18 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel17 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel16 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel15 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel14 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel13 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel12 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel11 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel10 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel9 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel8 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel7 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel6 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel5 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel4 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel3 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel2 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.teltaNexLabel1 = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblActiveChannelTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblFirmwareVersionTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpDateCodeTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpSerialTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.lblAmpModelTEXT = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNamePreset19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputLimiterLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompressorLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOutputLimterTie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompressorTie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblActiveChannelTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersionTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCodeTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerialTEXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModelTEXT)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
			this.lblTitle.Size = new System.Drawing.Size(638, 23);
            this.lblTitle.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblTitle.TabIndex = 0;
            // 
            // lblNamePreset19
			// 
			this.lblNamePreset19.BackColor = System.Drawing.Color.White;
			this.lblNamePreset19.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNamePreset19.Location = new System.Drawing.Point(64, 460);
			this.lblNamePreset19.Name = "lblNamePreset19";
			this.lblNamePreset19.Size = new System.Drawing.Size(224, 20);
			this.lblNamePreset19.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblNamePreset19.TabIndex = 0;
			this.lblNamePreset19.TabStop = false;
			this.lblNamePreset19.Text = "";
			this.lblNamePreset19.ToolTipText = null;
			// 
			// lblPresetName20
			// 
			this.lblPresetName20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName20.Location = new System.Drawing.Point(31, 638);
			this.lblPresetName20.Name = "lblPresetName20";
			this.lblPresetName20.Size = new System.Drawing.Size(126, 20);
			stateVariableItem73.NodeAddr = ((ushort)(0));
			stateVariableItem73.NubID = ((ushort)(0));
			stateVariableItem73.ObjectAddrStr = "0.0.0";
			stateVariableItem73.ParamID = ((ushort)(509));
			stateVariableItem73.VDAddr = ((byte)(0));
			this.lblPresetName20.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem73};
			this.lblPresetName20.TabIndex = 64;
			this.lblPresetName20.TabStop = false;
			this.lblPresetName20.Text = "Not Available";
			this.lblPresetName20.ToolTipText = null;
			// 
			// lblPresetName19
			// 
			this.lblPresetName19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName19.Location = new System.Drawing.Point(31, 613);
			this.lblPresetName19.Name = "lblPresetName19";
			this.lblPresetName19.Size = new System.Drawing.Size(126, 20);
			stateVariableItem64.NodeAddr = ((ushort)(0));
			stateVariableItem64.NubID = ((ushort)(0));
			stateVariableItem64.ObjectAddrStr = "0.0.0";
			stateVariableItem64.ParamID = ((ushort)(508));
			stateVariableItem64.VDAddr = ((byte)(0));
			this.lblPresetName19.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem64};
			this.lblPresetName19.TabIndex = 61;
			this.lblPresetName19.TabStop = false;
			this.lblPresetName19.Text = "Not Available";
			this.lblPresetName19.ToolTipText = null;
			// 
			// lblPresetName18
			// 
			this.lblPresetName18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName18.Location = new System.Drawing.Point(31, 588);
			this.lblPresetName18.Name = "lblPresetName18";
			this.lblPresetName18.Size = new System.Drawing.Size(126, 20);
			stateVariableItem72.NodeAddr = ((ushort)(0));
			stateVariableItem72.NubID = ((ushort)(0));
			stateVariableItem72.ObjectAddrStr = "0.0.0";
			stateVariableItem72.ParamID = ((ushort)(507));
			stateVariableItem72.VDAddr = ((byte)(0));
			this.lblPresetName18.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem72};
			this.lblPresetName18.TabIndex = 58;
			this.lblPresetName18.TabStop = false;
			this.lblPresetName18.Text = "Not Available";
			this.lblPresetName18.ToolTipText = null;
			// 
			// lblPresetName17
			// 
			this.lblPresetName17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName17.Location = new System.Drawing.Point(31, 562);
			this.lblPresetName17.Name = "lblPresetName17";
			this.lblPresetName17.Size = new System.Drawing.Size(126, 20);
			stateVariableItem55.NodeAddr = ((ushort)(0));
			stateVariableItem55.NubID = ((ushort)(0));
			stateVariableItem55.ObjectAddrStr = "0.0.0";
			stateVariableItem55.ParamID = ((ushort)(506));
			stateVariableItem55.VDAddr = ((byte)(0));
			this.lblPresetName17.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem55};
			this.lblPresetName17.TabIndex = 55;
			this.lblPresetName17.TabStop = false;
			this.lblPresetName17.Text = "Not Available";
			this.lblPresetName17.ToolTipText = null;
			// 
			// lblPresetName16
			// 
			this.lblPresetName16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName16.Location = new System.Drawing.Point(31, 537);
			this.lblPresetName16.Name = "lblPresetName16";
			this.lblPresetName16.Size = new System.Drawing.Size(126, 20);
			stateVariableItem71.NodeAddr = ((ushort)(0));
			stateVariableItem71.NubID = ((ushort)(0));
			stateVariableItem71.ObjectAddrStr = "0.0.0";
			stateVariableItem71.ParamID = ((ushort)(505));
			stateVariableItem71.VDAddr = ((byte)(0));
			this.lblPresetName16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem71};
			this.lblPresetName16.TabIndex = 52;
			this.lblPresetName16.TabStop = false;
			this.lblPresetName16.Text = "Not Available";
			this.lblPresetName16.ToolTipText = null;
			// 
			// lblPresetName15
			// 
			this.lblPresetName15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName15.Location = new System.Drawing.Point(31, 512);
			this.lblPresetName15.Name = "lblPresetName15";
			this.lblPresetName15.Size = new System.Drawing.Size(126, 20);
			stateVariableItem46.NodeAddr = ((ushort)(0));
			stateVariableItem46.NubID = ((ushort)(0));
			stateVariableItem46.ObjectAddrStr = "0.0.0";
			stateVariableItem46.ParamID = ((ushort)(504));
			stateVariableItem46.VDAddr = ((byte)(0));
			this.lblPresetName15.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem46};
			this.lblPresetName15.TabIndex = 49;
			this.lblPresetName15.TabStop = false;
			this.lblPresetName15.Text = "Not Available";
			this.lblPresetName15.ToolTipText = null;
			// 
			// lblPresetName14
			// 
			this.lblPresetName14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName14.Location = new System.Drawing.Point(31, 487);
			this.lblPresetName14.Name = "lblPresetName14";
			this.lblPresetName14.Size = new System.Drawing.Size(126, 20);
			stateVariableItem70.NodeAddr = ((ushort)(0));
			stateVariableItem70.NubID = ((ushort)(0));
			stateVariableItem70.ObjectAddrStr = "0.0.0";
			stateVariableItem70.ParamID = ((ushort)(503));
			stateVariableItem70.VDAddr = ((byte)(0));
			this.lblPresetName14.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem70};
			this.lblPresetName14.TabIndex = 46;
			this.lblPresetName14.TabStop = false;
			this.lblPresetName14.Text = "Not Available";
			this.lblPresetName14.ToolTipText = null;
			// 
			// lblPresetName13
			// 
			this.lblPresetName13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName13.Location = new System.Drawing.Point(31, 462);
			this.lblPresetName13.Name = "lblPresetName13";
			this.lblPresetName13.Size = new System.Drawing.Size(126, 20);
			stateVariableItem37.NodeAddr = ((ushort)(0));
			stateVariableItem37.NubID = ((ushort)(0));
			stateVariableItem37.ObjectAddrStr = "0.0.0";
			stateVariableItem37.ParamID = ((ushort)(502));
			stateVariableItem37.VDAddr = ((byte)(0));
			this.lblPresetName13.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem37};
			this.lblPresetName13.TabIndex = 43;
			this.lblPresetName13.TabStop = false;
			this.lblPresetName13.Text = "Not Available";
			this.lblPresetName13.ToolTipText = null;
			// 
			// lblPresetName12
			// 
			this.lblPresetName12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName12.Location = new System.Drawing.Point(31, 437);
			this.lblPresetName12.Name = "lblPresetName12";
			this.lblPresetName12.Size = new System.Drawing.Size(126, 20);
			stateVariableItem69.NodeAddr = ((ushort)(0));
			stateVariableItem69.NubID = ((ushort)(0));
			stateVariableItem69.ObjectAddrStr = "0.0.0";
			stateVariableItem69.ParamID = ((ushort)(501));
			stateVariableItem69.VDAddr = ((byte)(0));
			this.lblPresetName12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem69};
			this.lblPresetName12.TabIndex = 40;
			this.lblPresetName12.TabStop = false;
			this.lblPresetName12.Text = "Not Available";
			this.lblPresetName12.ToolTipText = null;
			// 
			// lblPresetName11
			// 
			this.lblPresetName11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName11.Location = new System.Drawing.Point(31, 412);
			this.lblPresetName11.Name = "lblPresetName11";
			this.lblPresetName11.Size = new System.Drawing.Size(126, 20);
			stateVariableItem28.NodeAddr = ((ushort)(0));
			stateVariableItem28.NubID = ((ushort)(0));
			stateVariableItem28.ObjectAddrStr = "0.0.0";
			stateVariableItem28.ParamID = ((ushort)(500));
			stateVariableItem28.VDAddr = ((byte)(0));
			this.lblPresetName11.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem28};
			this.lblPresetName11.TabIndex = 37;
			this.lblPresetName11.TabStop = false;
			this.lblPresetName11.Text = "Not Available";
			this.lblPresetName11.ToolTipText = null;
			// 
			// lblPresetName10
			// 
			this.lblPresetName10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName10.Location = new System.Drawing.Point(31, 387);
			this.lblPresetName10.Name = "lblPresetName10";
			this.lblPresetName10.Size = new System.Drawing.Size(126, 20);
			stateVariableItem68.NodeAddr = ((ushort)(0));
			stateVariableItem68.NubID = ((ushort)(0));
			stateVariableItem68.ObjectAddrStr = "0.0.0";
			stateVariableItem68.ParamID = ((ushort)(409));
			stateVariableItem68.VDAddr = ((byte)(0));
			this.lblPresetName10.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem68};
			this.lblPresetName10.TabIndex = 34;
			this.lblPresetName10.TabStop = false;
			this.lblPresetName10.Text = "Not Available";
			this.lblPresetName10.ToolTipText = null;
			// 
			// lblPresetName9
			// 
			this.lblPresetName9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName9.Location = new System.Drawing.Point(31, 362);
			this.lblPresetName9.Name = "lblPresetName9";
			this.lblPresetName9.Size = new System.Drawing.Size(126, 20);
			stateVariableItem19.NodeAddr = ((ushort)(0));
			stateVariableItem19.NubID = ((ushort)(0));
			stateVariableItem19.ObjectAddrStr = "0.0.0";
			stateVariableItem19.ParamID = ((ushort)(408));
			stateVariableItem19.VDAddr = ((byte)(0));
			this.lblPresetName9.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem19};
			this.lblPresetName9.TabIndex = 31;
			this.lblPresetName9.TabStop = false;
			this.lblPresetName9.Text = "Not Available";
			this.lblPresetName9.ToolTipText = null;
			// 
			// lblPresetName8
			// 
			this.lblPresetName8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName8.Location = new System.Drawing.Point(31, 337);
			this.lblPresetName8.Name = "lblPresetName8";
			this.lblPresetName8.Size = new System.Drawing.Size(126, 20);
			stateVariableItem10.NodeAddr = ((ushort)(0));
			stateVariableItem10.NubID = ((ushort)(0));
			stateVariableItem10.ObjectAddrStr = "0.0.0";
			stateVariableItem10.ParamID = ((ushort)(407));
			stateVariableItem10.VDAddr = ((byte)(0));
			this.lblPresetName8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem10};
			this.lblPresetName8.TabIndex = 28;
			this.lblPresetName8.TabStop = false;
			this.lblPresetName8.Text = "Not Available";
			this.lblPresetName8.ToolTipText = null;
			// 
			// lblPresetName7
			// 
			this.lblPresetName7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName7.Location = new System.Drawing.Point(31, 311);
			this.lblPresetName7.Name = "lblPresetName7";
			this.lblPresetName7.Size = new System.Drawing.Size(126, 20);
			stateVariableItem66.NodeAddr = ((ushort)(0));
			stateVariableItem66.NubID = ((ushort)(0));
			stateVariableItem66.ObjectAddrStr = "0.0.0";
			stateVariableItem66.ParamID = ((ushort)(406));
			stateVariableItem66.VDAddr = ((byte)(0));
			this.lblPresetName7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem66};
			this.lblPresetName7.TabIndex = 25;
			this.lblPresetName7.TabStop = false;
			this.lblPresetName7.Text = "Not Available";
			this.lblPresetName7.ToolTipText = null;
			// 
			// lblPresetName6
			// 
			this.lblPresetName6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName6.Location = new System.Drawing.Point(31, 286);
			this.lblPresetName6.Name = "lblPresetName6";
			this.lblPresetName6.Size = new System.Drawing.Size(126, 20);
			stateVariableItem7.NodeAddr = ((ushort)(0));
			stateVariableItem7.NubID = ((ushort)(0));
			stateVariableItem7.ObjectAddrStr = "0.0.0";
			stateVariableItem7.ParamID = ((ushort)(405));
			stateVariableItem7.VDAddr = ((byte)(0));
			this.lblPresetName6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem7};
			this.lblPresetName6.TabIndex = 22;
			this.lblPresetName6.TabStop = false;
			this.lblPresetName6.Text = "Not Available";
			this.lblPresetName6.ToolTipText = null;
			// 
			// lblPresetName5
			// 
			this.lblPresetName5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName5.Location = new System.Drawing.Point(31, 261);
			this.lblPresetName5.Name = "lblPresetName5";
			this.lblPresetName5.Size = new System.Drawing.Size(126, 20);
			stateVariableItem65.NodeAddr = ((ushort)(0));
			stateVariableItem65.NubID = ((ushort)(0));
			stateVariableItem65.ObjectAddrStr = "0.0.0";
			stateVariableItem65.ParamID = ((ushort)(404));
			stateVariableItem65.VDAddr = ((byte)(0));
			this.lblPresetName5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem65};
			this.lblPresetName5.TabIndex = 19;
			this.lblPresetName5.TabStop = false;
			this.lblPresetName5.Text = "Not Available";
			this.lblPresetName5.ToolTipText = null;
			// 
			// lblPresetName4
			// 
			this.lblPresetName4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName4.Location = new System.Drawing.Point(31, 236);
			this.lblPresetName4.Name = "lblPresetName4";
			this.lblPresetName4.Size = new System.Drawing.Size(126, 20);
			stateVariableItem4.NodeAddr = ((ushort)(0));
			stateVariableItem4.NubID = ((ushort)(0));
			stateVariableItem4.ObjectAddrStr = "0.0.0";
			stateVariableItem4.ParamID = ((ushort)(403));
			stateVariableItem4.VDAddr = ((byte)(0));
			this.lblPresetName4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem4};
			this.lblPresetName4.TabIndex = 16;
			this.lblPresetName4.TabStop = false;
			this.lblPresetName4.Text = "Not Available";
			this.lblPresetName4.ToolTipText = null;
			// 
			// lblPresetName3
			// 
			this.lblPresetName3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName3.Location = new System.Drawing.Point(31, 211);
			this.lblPresetName3.Name = "lblPresetName3";
			this.lblPresetName3.Size = new System.Drawing.Size(126, 20);
			stateVariableItem1.NodeAddr = ((ushort)(0));
			stateVariableItem1.NubID = ((ushort)(0));
			stateVariableItem1.ObjectAddrStr = "0.0.0";
			stateVariableItem1.ParamID = ((ushort)(402));
			stateVariableItem1.VDAddr = ((byte)(0));
			this.lblPresetName3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem1};
			this.lblPresetName3.TabIndex = 13;
			this.lblPresetName3.TabStop = false;
			this.lblPresetName3.Text = "Not Available";
			this.lblPresetName3.ToolTipText = null;
			// 
			// lblPresetName2
			// 
			this.lblPresetName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName2.Location = new System.Drawing.Point(31, 186);
			this.lblPresetName2.Name = "lblPresetName2";
			this.lblPresetName2.Size = new System.Drawing.Size(126, 20);
			stateVariableItem2.NodeAddr = ((ushort)(0));
			stateVariableItem2.NubID = ((ushort)(0));
			stateVariableItem2.ObjectAddrStr = "0.0.0";
			stateVariableItem2.ParamID = ((ushort)(401));
			stateVariableItem2.VDAddr = ((byte)(0));
			this.lblPresetName2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem2};
			this.lblPresetName2.TabIndex = 10;
			this.lblPresetName2.TabStop = false;
			this.lblPresetName2.Text = "Not Available";
			this.lblPresetName2.ToolTipText = null;
			// 
			// lblPresetName1
			// 
			this.lblPresetName1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetName1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblPresetName1.Location = new System.Drawing.Point(31, 161);
			this.lblPresetName1.Name = "lblPresetName1";
			this.lblPresetName1.Size = new System.Drawing.Size(126, 20);
			stateVariableItem3.NodeAddr = ((ushort)(0));
			stateVariableItem3.NubID = ((ushort)(0));
			stateVariableItem3.ObjectAddrStr = "0.0.0";
			stateVariableItem3.ParamID = ((ushort)(400));
			stateVariableItem3.VDAddr = ((byte)(0));
			this.lblPresetName1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem3};
			this.lblPresetName1.TabIndex = 7;
			this.lblPresetName1.TabStop = false;
			this.lblPresetName1.Text = "Not Available";
			this.lblPresetName1.ToolTipText = null;
            // 
            // tbChan2P19
            // 
            this.tbChan2P19.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P19.Location = new System.Drawing.Point(395, 613);
			this.tbChan2P19.MaxLength = 31;
            this.tbChan2P19.Name = "tbChan2P19";
            this.tbChan2P19.ResetParamString = " ";
			this.tbChan2P19.Size = new System.Drawing.Size(224, 20);
			stateVariableItem5.NodeAddr = ((ushort)(0));
			stateVariableItem5.NubID = ((ushort)(0));
			stateVariableItem5.ObjectAddrStr = "0.0.0";
			stateVariableItem5.ParamID = ((ushort)(577));
			stateVariableItem5.VDAddr = ((byte)(0));
			this.tbChan2P19.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem5};
			this.tbChan2P19.TabIndex = 63;
			this.tbChan2P19.Text = "";
			this.tbChan2P19.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P19.ToolTipText = null;
            // 
            // tbChan2P20
            // 
			this.tbChan2P20.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P20.Location = new System.Drawing.Point(395, 638);
			this.tbChan2P20.MaxLength = 31;
            this.tbChan2P20.Name = "tbChan2P20";
            this.tbChan2P20.ResetParamString = " ";
			this.tbChan2P20.Size = new System.Drawing.Size(224, 20);
			stateVariableItem6.NodeAddr = ((ushort)(0));
			stateVariableItem6.NubID = ((ushort)(0));
			stateVariableItem6.ObjectAddrStr = "0.0.0";
			stateVariableItem6.ParamID = ((ushort)(579));
			stateVariableItem6.VDAddr = ((byte)(0));
			this.tbChan2P20.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem6};
			this.tbChan2P20.TabIndex = 66;
			this.tbChan2P20.Text = "";
			this.tbChan2P20.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P20.ToolTipText = null;
            // 
            // tbChan2P12
            // 
			this.tbChan2P12.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P12.Location = new System.Drawing.Point(395, 437);
			this.tbChan2P12.MaxLength = 31;
            this.tbChan2P12.Name = "tbChan2P12";
            this.tbChan2P12.ResetParamString = " ";
			this.tbChan2P12.Size = new System.Drawing.Size(224, 20);
			stateVariableItem20.NodeAddr = ((ushort)(0));
			stateVariableItem20.NubID = ((ushort)(0));
			stateVariableItem20.ObjectAddrStr = "0.0.0";
			stateVariableItem20.ParamID = ((ushort)(563));
			stateVariableItem20.VDAddr = ((byte)(0));
			this.tbChan2P12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem20};
			this.tbChan2P12.TabIndex = 42;
			this.tbChan2P12.Text = "";
			this.tbChan2P12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P12.ToolTipText = null;
            // 
            // tbChan2P16
            // 
			this.tbChan2P16.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P16.Location = new System.Drawing.Point(395, 537);
			this.tbChan2P16.MaxLength = 31;
            this.tbChan2P16.Name = "tbChan2P16";
            this.tbChan2P16.ResetParamString = " ";
			this.tbChan2P16.Size = new System.Drawing.Size(224, 20);
			stateVariableItem21.NodeAddr = ((ushort)(0));
			stateVariableItem21.NubID = ((ushort)(0));
			stateVariableItem21.ObjectAddrStr = "0.0.0";
			stateVariableItem21.ParamID = ((ushort)(571));
			stateVariableItem21.VDAddr = ((byte)(0));
			this.tbChan2P16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem21};
			this.tbChan2P16.TabIndex = 54;
			this.tbChan2P16.Text = "";
			this.tbChan2P16.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P16.ToolTipText = null;
            // 
            // tbChan2P13
            // 
			this.tbChan2P13.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P13.Location = new System.Drawing.Point(395, 462);
			this.tbChan2P13.MaxLength = 31;
            this.tbChan2P13.Name = "tbChan2P13";
            this.tbChan2P13.ResetParamString = " ";
			this.tbChan2P13.Size = new System.Drawing.Size(224, 20);
			stateVariableItem22.NodeAddr = ((ushort)(0));
			stateVariableItem22.NubID = ((ushort)(0));
			stateVariableItem22.ObjectAddrStr = "0.0.0";
			stateVariableItem22.ParamID = ((ushort)(565));
			stateVariableItem22.VDAddr = ((byte)(0));
			this.tbChan2P13.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem22};
			this.tbChan2P13.TabIndex = 45;
			this.tbChan2P13.Text = "";
			this.tbChan2P13.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P13.ToolTipText = null;
            // 
            // tbChan2P14
            // 
			this.tbChan2P14.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P14.Location = new System.Drawing.Point(395, 487);
			this.tbChan2P14.MaxLength = 31;
            this.tbChan2P14.Name = "tbChan2P14";
            this.tbChan2P14.ResetParamString = " ";
			this.tbChan2P14.Size = new System.Drawing.Size(224, 20);
			stateVariableItem23.NodeAddr = ((ushort)(0));
			stateVariableItem23.NubID = ((ushort)(0));
			stateVariableItem23.ObjectAddrStr = "0.0.0";
			stateVariableItem23.ParamID = ((ushort)(567));
			stateVariableItem23.VDAddr = ((byte)(0));
			this.tbChan2P14.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem23};
			this.tbChan2P14.TabIndex = 48;
			this.tbChan2P14.Text = "";
			this.tbChan2P14.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P14.ToolTipText = null;
            // 
            // tbChan2P17
            // 
			this.tbChan2P17.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P17.Location = new System.Drawing.Point(395, 562);
			this.tbChan2P17.MaxLength = 31;
            this.tbChan2P17.Name = "tbChan2P17";
            this.tbChan2P17.ResetParamString = " ";
			this.tbChan2P17.Size = new System.Drawing.Size(224, 20);
			stateVariableItem24.NodeAddr = ((ushort)(0));
			stateVariableItem24.NubID = ((ushort)(0));
			stateVariableItem24.ObjectAddrStr = "0.0.0";
			stateVariableItem24.ParamID = ((ushort)(573));
			stateVariableItem24.VDAddr = ((byte)(0));
			this.tbChan2P17.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem24};
			this.tbChan2P17.TabIndex = 57;
			this.tbChan2P17.Text = "";
			this.tbChan2P17.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P17.ToolTipText = null;
            // 
            // tbChan2P15
            // 
			this.tbChan2P15.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P15.Location = new System.Drawing.Point(395, 512);
			this.tbChan2P15.MaxLength = 31;
            this.tbChan2P15.Name = "tbChan2P15";
            this.tbChan2P15.ResetParamString = " ";
			this.tbChan2P15.Size = new System.Drawing.Size(224, 20);
			stateVariableItem25.NodeAddr = ((ushort)(0));
			stateVariableItem25.NubID = ((ushort)(0));
			stateVariableItem25.ObjectAddrStr = "0.0.0";
			stateVariableItem25.ParamID = ((ushort)(569));
			stateVariableItem25.VDAddr = ((byte)(0));
			this.tbChan2P15.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem25};
			this.tbChan2P15.TabIndex = 51;
			this.tbChan2P15.Text = "";
			this.tbChan2P15.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P15.ToolTipText = null;
            // 
            // tbChan2P11
            // 
			this.tbChan2P11.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P11.Location = new System.Drawing.Point(395, 412);
			this.tbChan2P11.MaxLength = 31;
            this.tbChan2P11.Name = "tbChan2P11";
            this.tbChan2P11.ResetParamString = " ";
			this.tbChan2P11.Size = new System.Drawing.Size(224, 20);
			stateVariableItem26.NodeAddr = ((ushort)(0));
			stateVariableItem26.NubID = ((ushort)(0));
			stateVariableItem26.ObjectAddrStr = "0.0.0";
			stateVariableItem26.ParamID = ((ushort)(561));
			stateVariableItem26.VDAddr = ((byte)(0));
			this.tbChan2P11.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem26};
			this.tbChan2P11.TabIndex = 39;
			this.tbChan2P11.Text = "";
			this.tbChan2P11.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P11.ToolTipText = null;
            // 
            // tbChan2P18
            // 
			this.tbChan2P18.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P18.Location = new System.Drawing.Point(395, 588);
			this.tbChan2P18.MaxLength = 31;
            this.tbChan2P18.Name = "tbChan2P18";
            this.tbChan2P18.ResetParamString = " ";
			this.tbChan2P18.Size = new System.Drawing.Size(224, 20);
			stateVariableItem27.NodeAddr = ((ushort)(0));
			stateVariableItem27.NubID = ((ushort)(0));
			stateVariableItem27.ObjectAddrStr = "0.0.0";
			stateVariableItem27.ParamID = ((ushort)(575));
			stateVariableItem27.VDAddr = ((byte)(0));
			this.tbChan2P18.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem27};
			this.tbChan2P18.TabIndex = 60;
			this.tbChan2P18.Text = "";
			this.tbChan2P18.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P18.ToolTipText = null;
            // 
            // tbChan1P19
            // 
			this.tbChan1P19.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P19.Location = new System.Drawing.Point(165, 613);
			this.tbChan1P19.MaxLength = 31;
            this.tbChan1P19.Name = "tbChan1P19";
            this.tbChan1P19.ResetParamString = " ";
			this.tbChan1P19.Size = new System.Drawing.Size(224, 20);
			stateVariableItem29.NodeAddr = ((ushort)(0));
			stateVariableItem29.NubID = ((ushort)(0));
			stateVariableItem29.ObjectAddrStr = "0.0.0";
			stateVariableItem29.ParamID = ((ushort)(576));
			stateVariableItem29.VDAddr = ((byte)(0));
			this.tbChan1P19.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem29};
			this.tbChan1P19.TabIndex = 62;
			this.tbChan1P19.Text = "";
			this.tbChan1P19.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P19.ToolTipText = null;
            // 
            // tbChan1P20
            // 
			this.tbChan1P20.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P20.Location = new System.Drawing.Point(165, 638);
			this.tbChan1P20.MaxLength = 31;
            this.tbChan1P20.Name = "tbChan1P20";
            this.tbChan1P20.ResetParamString = " ";
			this.tbChan1P20.Size = new System.Drawing.Size(224, 20);
			stateVariableItem30.NodeAddr = ((ushort)(0));
			stateVariableItem30.NubID = ((ushort)(0));
			stateVariableItem30.ObjectAddrStr = "0.0.0";
			stateVariableItem30.ParamID = ((ushort)(578));
			stateVariableItem30.VDAddr = ((byte)(0));
			this.tbChan1P20.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem30};
			this.tbChan1P20.TabIndex = 65;
			this.tbChan1P20.Text = "";
			this.tbChan1P20.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P20.ToolTipText = null;
            // 
            // tbChan1P12
            // 
			this.tbChan1P12.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P12.Location = new System.Drawing.Point(165, 437);
			this.tbChan1P12.MaxLength = 31;
            this.tbChan1P12.Name = "tbChan1P12";
            this.tbChan1P12.ResetParamString = " ";
			this.tbChan1P12.Size = new System.Drawing.Size(224, 20);
			stateVariableItem31.NodeAddr = ((ushort)(0));
			stateVariableItem31.NubID = ((ushort)(0));
			stateVariableItem31.ObjectAddrStr = "0.0.0";
			stateVariableItem31.ParamID = ((ushort)(562));
			stateVariableItem31.VDAddr = ((byte)(0));
			this.tbChan1P12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem31};
			this.tbChan1P12.TabIndex = 41;
			this.tbChan1P12.Text = "";
			this.tbChan1P12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P12.ToolTipText = null;
            // 
            // tbChan1P16
            // 
			this.tbChan1P16.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P16.Location = new System.Drawing.Point(165, 537);
			this.tbChan1P16.MaxLength = 31;
            this.tbChan1P16.Name = "tbChan1P16";
            this.tbChan1P16.ResetParamString = " ";
			this.tbChan1P16.Size = new System.Drawing.Size(224, 20);
			stateVariableItem32.NodeAddr = ((ushort)(0));
			stateVariableItem32.NubID = ((ushort)(0));
			stateVariableItem32.ObjectAddrStr = "0.0.0";
			stateVariableItem32.ParamID = ((ushort)(570));
			stateVariableItem32.VDAddr = ((byte)(0));
			this.tbChan1P16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem32};
			this.tbChan1P16.TabIndex = 53;
			this.tbChan1P16.Text = "";
			this.tbChan1P16.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P16.ToolTipText = null;
            // 
            // tbChan1P13
            // 
			this.tbChan1P13.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P13.Location = new System.Drawing.Point(165, 462);
			this.tbChan1P13.MaxLength = 31;
            this.tbChan1P13.Name = "tbChan1P13";
            this.tbChan1P13.ResetParamString = " ";
			this.tbChan1P13.Size = new System.Drawing.Size(224, 20);
			stateVariableItem33.NodeAddr = ((ushort)(0));
			stateVariableItem33.NubID = ((ushort)(0));
			stateVariableItem33.ObjectAddrStr = "0.0.0";
			stateVariableItem33.ParamID = ((ushort)(564));
			stateVariableItem33.VDAddr = ((byte)(0));
			this.tbChan1P13.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem33};
			this.tbChan1P13.TabIndex = 44;
			this.tbChan1P13.Text = "";
			this.tbChan1P13.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P13.ToolTipText = null;
            // 
            // tbChan1P14
            // 
			this.tbChan1P14.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P14.Location = new System.Drawing.Point(165, 487);
			this.tbChan1P14.MaxLength = 31;
            this.tbChan1P14.Name = "tbChan1P14";
            this.tbChan1P14.ResetParamString = " ";
			this.tbChan1P14.Size = new System.Drawing.Size(224, 20);
			stateVariableItem34.NodeAddr = ((ushort)(0));
			stateVariableItem34.NubID = ((ushort)(0));
			stateVariableItem34.ObjectAddrStr = "0.0.0";
			stateVariableItem34.ParamID = ((ushort)(566));
			stateVariableItem34.VDAddr = ((byte)(0));
			this.tbChan1P14.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem34};
			this.tbChan1P14.TabIndex = 47;
			this.tbChan1P14.Text = "";
			this.tbChan1P14.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P14.ToolTipText = null;
            // 
            // tbChan1P17
            // 
			this.tbChan1P17.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P17.Location = new System.Drawing.Point(165, 562);
			this.tbChan1P17.MaxLength = 31;
            this.tbChan1P17.Name = "tbChan1P17";
            this.tbChan1P17.ResetParamString = " ";
			this.tbChan1P17.Size = new System.Drawing.Size(224, 20);
			stateVariableItem35.NodeAddr = ((ushort)(0));
			stateVariableItem35.NubID = ((ushort)(0));
			stateVariableItem35.ObjectAddrStr = "0.0.0";
			stateVariableItem35.ParamID = ((ushort)(572));
			stateVariableItem35.VDAddr = ((byte)(0));
			this.tbChan1P17.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem35};
			this.tbChan1P17.TabIndex = 56;
			this.tbChan1P17.Text = "";
			this.tbChan1P17.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P17.ToolTipText = null;
            // 
            // tbChan1P15
            // 
			this.tbChan1P15.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P15.Location = new System.Drawing.Point(165, 512);
			this.tbChan1P15.MaxLength = 31;
            this.tbChan1P15.Name = "tbChan1P15";
            this.tbChan1P15.ResetParamString = " ";
			this.tbChan1P15.Size = new System.Drawing.Size(224, 20);
			stateVariableItem36.NodeAddr = ((ushort)(0));
			stateVariableItem36.NubID = ((ushort)(0));
			stateVariableItem36.ObjectAddrStr = "0.0.0";
			stateVariableItem36.ParamID = ((ushort)(568));
			stateVariableItem36.VDAddr = ((byte)(0));
			this.tbChan1P15.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem36};
			this.tbChan1P15.TabIndex = 50;
			this.tbChan1P15.Text = "";
			this.tbChan1P15.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P15.ToolTipText = null;
            // 
            // tbChan1P11
            // 
			this.tbChan1P11.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P11.Location = new System.Drawing.Point(165, 412);
			this.tbChan1P11.MaxLength = 31;
            this.tbChan1P11.Name = "tbChan1P11";
            this.tbChan1P11.ResetParamString = " ";
			this.tbChan1P11.Size = new System.Drawing.Size(224, 20);
			stateVariableItem38.NodeAddr = ((ushort)(0));
			stateVariableItem38.NubID = ((ushort)(0));
			stateVariableItem38.ObjectAddrStr = "0.0.0";
			stateVariableItem38.ParamID = ((ushort)(560));
			stateVariableItem38.VDAddr = ((byte)(0));
			this.tbChan1P11.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem38};
			this.tbChan1P11.TabIndex = 38;
			this.tbChan1P11.Text = "";
			this.tbChan1P11.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P11.ToolTipText = null;
            // 
            // tbChan1P18
            // 
			this.tbChan1P18.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P18.Location = new System.Drawing.Point(165, 588);
			this.tbChan1P18.MaxLength = 31;
            this.tbChan1P18.Name = "tbChan1P18";
            this.tbChan1P18.ResetParamString = " ";
			this.tbChan1P18.Size = new System.Drawing.Size(224, 20);
			stateVariableItem39.NodeAddr = ((ushort)(0));
			stateVariableItem39.NubID = ((ushort)(0));
			stateVariableItem39.ObjectAddrStr = "0.0.0";
			stateVariableItem39.ParamID = ((ushort)(574));
			stateVariableItem39.VDAddr = ((byte)(0));
			this.tbChan1P18.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem39};
			this.tbChan1P18.TabIndex = 59;
			this.tbChan1P18.Text = "";
			this.tbChan1P18.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P18.ToolTipText = null;
            // 
            // tbChan2P9
            // 
			this.tbChan2P9.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P9.Location = new System.Drawing.Point(395, 362);
			this.tbChan2P9.MaxLength = 31;
            this.tbChan2P9.Name = "tbChan2P9";
            this.tbChan2P9.ResetParamString = " ";
			this.tbChan2P9.Size = new System.Drawing.Size(224, 20);
			stateVariableItem40.NodeAddr = ((ushort)(0));
			stateVariableItem40.NubID = ((ushort)(0));
			stateVariableItem40.ObjectAddrStr = "0.0.0";
			stateVariableItem40.ParamID = ((ushort)(477));
			stateVariableItem40.VDAddr = ((byte)(0));
			this.tbChan2P9.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem40};
			this.tbChan2P9.TabIndex = 33;
			this.tbChan2P9.Text = "";
			this.tbChan2P9.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P9.ToolTipText = null;
            // 
            // tbChan2P10
            // 
			this.tbChan2P10.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P10.Location = new System.Drawing.Point(395, 387);
			this.tbChan2P10.MaxLength = 31;
            this.tbChan2P10.Name = "tbChan2P10";
            this.tbChan2P10.ResetParamString = " ";
			this.tbChan2P10.Size = new System.Drawing.Size(224, 20);
			stateVariableItem41.NodeAddr = ((ushort)(0));
			stateVariableItem41.NubID = ((ushort)(0));
			stateVariableItem41.ObjectAddrStr = "0.0.0";
			stateVariableItem41.ParamID = ((ushort)(479));
			stateVariableItem41.VDAddr = ((byte)(0));
			this.tbChan2P10.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem41};
			this.tbChan2P10.TabIndex = 36;
			this.tbChan2P10.Text = "";
			this.tbChan2P10.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P10.ToolTipText = null;
            // 
            // tbChan2P2
            // 
			this.tbChan2P2.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P2.Location = new System.Drawing.Point(395, 186);
			this.tbChan2P2.MaxLength = 31;
            this.tbChan2P2.Name = "tbChan2P2";
            this.tbChan2P2.ResetParamString = " ";
			this.tbChan2P2.Size = new System.Drawing.Size(224, 20);
			stateVariableItem42.NodeAddr = ((ushort)(0));
			stateVariableItem42.NubID = ((ushort)(0));
			stateVariableItem42.ObjectAddrStr = "0.0.0";
			stateVariableItem42.ParamID = ((ushort)(463));
			stateVariableItem42.VDAddr = ((byte)(0));
			this.tbChan2P2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem42};
			this.tbChan2P2.TabIndex = 12;
			this.tbChan2P2.Text = "";
			this.tbChan2P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P2.ToolTipText = null;
            // 
            // tbChan2P6
            // 
			this.tbChan2P6.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P6.Location = new System.Drawing.Point(395, 286);
			this.tbChan2P6.MaxLength = 31;
            this.tbChan2P6.Name = "tbChan2P6";
            this.tbChan2P6.ResetParamString = " ";
			this.tbChan2P6.Size = new System.Drawing.Size(224, 20);
			stateVariableItem43.NodeAddr = ((ushort)(0));
			stateVariableItem43.NubID = ((ushort)(0));
			stateVariableItem43.ObjectAddrStr = "0.0.0";
			stateVariableItem43.ParamID = ((ushort)(471));
			stateVariableItem43.VDAddr = ((byte)(0));
			this.tbChan2P6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem43};
			this.tbChan2P6.TabIndex = 24;
			this.tbChan2P6.Text = "";
			this.tbChan2P6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P6.ToolTipText = null;
            // 
            // tbChan2P3
            // 
			this.tbChan2P3.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P3.Location = new System.Drawing.Point(395, 211);
			this.tbChan2P3.MaxLength = 31;
            this.tbChan2P3.Name = "tbChan2P3";
            this.tbChan2P3.ResetParamString = " ";
			this.tbChan2P3.Size = new System.Drawing.Size(224, 20);
			stateVariableItem44.NodeAddr = ((ushort)(0));
			stateVariableItem44.NubID = ((ushort)(0));
			stateVariableItem44.ObjectAddrStr = "0.0.0";
			stateVariableItem44.ParamID = ((ushort)(465));
			stateVariableItem44.VDAddr = ((byte)(0));
			this.tbChan2P3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem44};
			this.tbChan2P3.TabIndex = 15;
			this.tbChan2P3.Text = "";
			this.tbChan2P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P3.ToolTipText = null;
            // 
            // tbChan2P4
            // 
			this.tbChan2P4.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P4.Location = new System.Drawing.Point(395, 236);
			this.tbChan2P4.MaxLength = 31;
            this.tbChan2P4.Name = "tbChan2P4";
            this.tbChan2P4.ResetParamString = " ";
			this.tbChan2P4.Size = new System.Drawing.Size(224, 20);
			stateVariableItem45.NodeAddr = ((ushort)(0));
			stateVariableItem45.NubID = ((ushort)(0));
			stateVariableItem45.ObjectAddrStr = "0.0.0";
			stateVariableItem45.ParamID = ((ushort)(467));
			stateVariableItem45.VDAddr = ((byte)(0));
			this.tbChan2P4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem45};
			this.tbChan2P4.TabIndex = 18;
			this.tbChan2P4.Text = "";
			this.tbChan2P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P4.ToolTipText = null;
            // 
            // tbChan2P7
            // 
			this.tbChan2P7.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P7.Location = new System.Drawing.Point(395, 311);
			this.tbChan2P7.MaxLength = 31;
            this.tbChan2P7.Name = "tbChan2P7";
            this.tbChan2P7.ResetParamString = " ";
			this.tbChan2P7.Size = new System.Drawing.Size(224, 20);
			stateVariableItem47.NodeAddr = ((ushort)(0));
			stateVariableItem47.NubID = ((ushort)(0));
			stateVariableItem47.ObjectAddrStr = "0.0.0";
			stateVariableItem47.ParamID = ((ushort)(473));
			stateVariableItem47.VDAddr = ((byte)(0));
			this.tbChan2P7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem47};
			this.tbChan2P7.TabIndex = 27;
			this.tbChan2P7.Text = "";
			this.tbChan2P7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P7.ToolTipText = null;
            // 
            // tbChan2P5
            // 
			this.tbChan2P5.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P5.Location = new System.Drawing.Point(395, 261);
			this.tbChan2P5.MaxLength = 31;
            this.tbChan2P5.Name = "tbChan2P5";
            this.tbChan2P5.ResetParamString = " ";
			this.tbChan2P5.Size = new System.Drawing.Size(224, 20);
			stateVariableItem48.NodeAddr = ((ushort)(0));
			stateVariableItem48.NubID = ((ushort)(0));
			stateVariableItem48.ObjectAddrStr = "0.0.0";
			stateVariableItem48.ParamID = ((ushort)(469));
			stateVariableItem48.VDAddr = ((byte)(0));
			this.tbChan2P5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem48};
			this.tbChan2P5.TabIndex = 21;
			this.tbChan2P5.Text = "";
			this.tbChan2P5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P5.ToolTipText = null;
            // 
            // tbChan2P1
            // 
			this.tbChan2P1.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P1.Location = new System.Drawing.Point(395, 161);
			this.tbChan2P1.MaxLength = 31;
            this.tbChan2P1.Name = "tbChan2P1";
            this.tbChan2P1.ResetParamString = " ";
			this.tbChan2P1.Size = new System.Drawing.Size(224, 20);
			stateVariableItem49.NodeAddr = ((ushort)(0));
			stateVariableItem49.NubID = ((ushort)(0));
			stateVariableItem49.ObjectAddrStr = "0.0.0";
			stateVariableItem49.ParamID = ((ushort)(461));
			stateVariableItem49.VDAddr = ((byte)(0));
			this.tbChan2P1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem49};
			this.tbChan2P1.TabIndex = 9;
			this.tbChan2P1.Text = "";
			this.tbChan2P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P1.ToolTipText = null;
            // 
            // tbChan2P8
            // 
			this.tbChan2P8.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan2P8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan2P8.Location = new System.Drawing.Point(395, 337);
			this.tbChan2P8.MaxLength = 31;
            this.tbChan2P8.Name = "tbChan2P8";
            this.tbChan2P8.ResetParamString = " ";
			this.tbChan2P8.Size = new System.Drawing.Size(224, 20);
			stateVariableItem50.NodeAddr = ((ushort)(0));
			stateVariableItem50.NubID = ((ushort)(0));
			stateVariableItem50.ObjectAddrStr = "0.0.0";
			stateVariableItem50.ParamID = ((ushort)(475));
			stateVariableItem50.VDAddr = ((byte)(0));
			this.tbChan2P8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem50};
			this.tbChan2P8.TabIndex = 30;
			this.tbChan2P8.Text = "";
			this.tbChan2P8.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan2P8.ToolTipText = null;
            // 
            // tbChan1P9
            // 
			this.tbChan1P9.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P9.Location = new System.Drawing.Point(165, 362);
			this.tbChan1P9.MaxLength = 31;
            this.tbChan1P9.Name = "tbChan1P9";
            this.tbChan1P9.ResetParamString = " ";
			this.tbChan1P9.Size = new System.Drawing.Size(224, 20);
			stateVariableItem51.NodeAddr = ((ushort)(0));
			stateVariableItem51.NubID = ((ushort)(0));
			stateVariableItem51.ObjectAddrStr = "0.0.0";
			stateVariableItem51.ParamID = ((ushort)(476));
			stateVariableItem51.VDAddr = ((byte)(0));
			this.tbChan1P9.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem51};
			this.tbChan1P9.TabIndex = 32;
			this.tbChan1P9.Text = "";
			this.tbChan1P9.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P9.ToolTipText = null;
            // 
            // tbChan1P10
            // 
			this.tbChan1P10.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P10.Location = new System.Drawing.Point(165, 387);
			this.tbChan1P10.MaxLength = 31;
            this.tbChan1P10.Name = "tbChan1P10";
            this.tbChan1P10.ResetParamString = " ";
			this.tbChan1P10.Size = new System.Drawing.Size(224, 20);
			stateVariableItem52.NodeAddr = ((ushort)(0));
			stateVariableItem52.NubID = ((ushort)(0));
			stateVariableItem52.ObjectAddrStr = "0.0.0";
			stateVariableItem52.ParamID = ((ushort)(478));
			stateVariableItem52.VDAddr = ((byte)(0));
			this.tbChan1P10.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem52};
			this.tbChan1P10.TabIndex = 35;
			this.tbChan1P10.Text = "";
			this.tbChan1P10.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P10.ToolTipText = null;
            // 
            // tbChan1P2
            // 
			this.tbChan1P2.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P2.Location = new System.Drawing.Point(165, 186);
			this.tbChan1P2.MaxLength = 31;
            this.tbChan1P2.Name = "tbChan1P2";
            this.tbChan1P2.ResetParamString = " ";
			this.tbChan1P2.Size = new System.Drawing.Size(224, 20);
			stateVariableItem53.NodeAddr = ((ushort)(0));
			stateVariableItem53.NubID = ((ushort)(0));
			stateVariableItem53.ObjectAddrStr = "0.0.0";
			stateVariableItem53.ParamID = ((ushort)(462));
			stateVariableItem53.VDAddr = ((byte)(0));
			this.tbChan1P2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem53};
			this.tbChan1P2.TabIndex = 11;
			this.tbChan1P2.Text = "";
			this.tbChan1P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P2.ToolTipText = null;
            // 
            // tbChan1P6
            // 
			this.tbChan1P6.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P6.Location = new System.Drawing.Point(165, 286);
			this.tbChan1P6.MaxLength = 31;
            this.tbChan1P6.Name = "tbChan1P6";
            this.tbChan1P6.ResetParamString = " ";
			this.tbChan1P6.Size = new System.Drawing.Size(224, 20);
			stateVariableItem54.NodeAddr = ((ushort)(0));
			stateVariableItem54.NubID = ((ushort)(0));
			stateVariableItem54.ObjectAddrStr = "0.0.0";
			stateVariableItem54.ParamID = ((ushort)(470));
			stateVariableItem54.VDAddr = ((byte)(0));
			this.tbChan1P6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem54};
			this.tbChan1P6.TabIndex = 23;
			this.tbChan1P6.Text = "";
			this.tbChan1P6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P6.ToolTipText = null;
            // 
            // tbChan1P3
            // 
			this.tbChan1P3.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P3.Location = new System.Drawing.Point(165, 211);
			this.tbChan1P3.MaxLength = 31;
            this.tbChan1P3.Name = "tbChan1P3";
            this.tbChan1P3.ResetParamString = " ";
			this.tbChan1P3.Size = new System.Drawing.Size(224, 20);
			stateVariableItem62.NodeAddr = ((ushort)(0));
			stateVariableItem62.NubID = ((ushort)(0));
			stateVariableItem62.ObjectAddrStr = "0.0.0";
			stateVariableItem62.ParamID = ((ushort)(464));
			stateVariableItem62.VDAddr = ((byte)(0));
			this.tbChan1P3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem62};
			this.tbChan1P3.TabIndex = 14;
			this.tbChan1P3.Text = "";
			this.tbChan1P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P3.ToolTipText = null;
            // 
            // tbChan1P4
            // 
			this.tbChan1P4.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P4.Location = new System.Drawing.Point(165, 236);
			this.tbChan1P4.MaxLength = 31;
            this.tbChan1P4.Name = "tbChan1P4";
            this.tbChan1P4.ResetParamString = " ";
			this.tbChan1P4.Size = new System.Drawing.Size(224, 20);
			stateVariableItem56.NodeAddr = ((ushort)(0));
			stateVariableItem56.NubID = ((ushort)(0));
			stateVariableItem56.ObjectAddrStr = "0.0.0";
			stateVariableItem56.ParamID = ((ushort)(466));
			stateVariableItem56.VDAddr = ((byte)(0));
			this.tbChan1P4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem56};
			this.tbChan1P4.TabIndex = 17;
			this.tbChan1P4.Text = "";
			this.tbChan1P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P4.ToolTipText = null;
            // 
            // tbChan1P7
            // 
			this.tbChan1P7.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P7.Location = new System.Drawing.Point(165, 311);
			this.tbChan1P7.MaxLength = 31;
            this.tbChan1P7.Name = "tbChan1P7";
            this.tbChan1P7.ResetParamString = " ";
			this.tbChan1P7.Size = new System.Drawing.Size(224, 20);
			stateVariableItem57.NodeAddr = ((ushort)(0));
			stateVariableItem57.NubID = ((ushort)(0));
			stateVariableItem57.ObjectAddrStr = "0.0.0";
			stateVariableItem57.ParamID = ((ushort)(472));
			stateVariableItem57.VDAddr = ((byte)(0));
			this.tbChan1P7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem57};
			this.tbChan1P7.TabIndex = 26;
			this.tbChan1P7.Text = "";
			this.tbChan1P7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P7.ToolTipText = null;
            // 
            // tbChan1P5
            // 
			this.tbChan1P5.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P5.Location = new System.Drawing.Point(165, 261);
			this.tbChan1P5.MaxLength = 31;
            this.tbChan1P5.Name = "tbChan1P5";
            this.tbChan1P5.ResetParamString = " ";
			this.tbChan1P5.Size = new System.Drawing.Size(224, 20);
			stateVariableItem58.NodeAddr = ((ushort)(0));
			stateVariableItem58.NubID = ((ushort)(0));
			stateVariableItem58.ObjectAddrStr = "0.0.0";
			stateVariableItem58.ParamID = ((ushort)(468));
			stateVariableItem58.VDAddr = ((byte)(0));
			this.tbChan1P5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem58};
			this.tbChan1P5.TabIndex = 20;
			this.tbChan1P5.Text = "";
			this.tbChan1P5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P5.ToolTipText = null;
            // 
            // tbChan1P1
            // 
			this.tbChan1P1.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P1.Location = new System.Drawing.Point(165, 161);
			this.tbChan1P1.MaxLength = 31;
            this.tbChan1P1.Name = "tbChan1P1";
            this.tbChan1P1.ResetParamString = " ";
			this.tbChan1P1.Size = new System.Drawing.Size(224, 20);
			stateVariableItem59.NodeAddr = ((ushort)(0));
			stateVariableItem59.NubID = ((ushort)(0));
			stateVariableItem59.ObjectAddrStr = "0.0.0";
			stateVariableItem59.ParamID = ((ushort)(460));
			stateVariableItem59.VDAddr = ((byte)(0));
			this.tbChan1P1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem59};
			this.tbChan1P1.TabIndex = 8;
			this.tbChan1P1.Text = "";
			this.tbChan1P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P1.ToolTipText = null;
            // 
            // tbChan1P8
            // 
			this.tbChan1P8.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChan1P8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChan1P8.Location = new System.Drawing.Point(165, 337);
			this.tbChan1P8.MaxLength = 31;
            this.tbChan1P8.Name = "tbChan1P8";
            this.tbChan1P8.ResetParamString = " ";
			this.tbChan1P8.Size = new System.Drawing.Size(224, 20);
			stateVariableItem60.NodeAddr = ((ushort)(0));
			stateVariableItem60.NubID = ((ushort)(0));
			stateVariableItem60.ObjectAddrStr = "0.0.0";
			stateVariableItem60.ParamID = ((ushort)(474));
			stateVariableItem60.VDAddr = ((byte)(0));
			this.tbChan1P8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem60};
			this.tbChan1P8.TabIndex = 29;
			this.tbChan1P8.Text = "";
			this.tbChan1P8.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChan1P8.ToolTipText = null;
            // 
            // lblAmpDateCode
            // 
			this.lblAmpDateCode.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.lblAmpDateCode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAmpDateCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblAmpDateCode.Location = new System.Drawing.Point(454, 16);
			this.lblAmpDateCode.Name = "lblAmpDateCode";
			this.lblAmpDateCode.Size = new System.Drawing.Size(163, 20);
			this.lblAmpDateCode.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblAmpDateCode.TabIndex = 2;
			this.lblAmpDateCode.TabStop = false;
			this.lblAmpDateCode.Text = "Not Available";
			this.lblAmpDateCode.ToolTipText = null;
			// 
			// lblAmpSerial
			// 
			this.lblAmpSerial.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.lblAmpSerial.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAmpSerial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblAmpSerial.Location = new System.Drawing.Point(183, 41);
			this.lblAmpSerial.Name = "lblAmpSerial";
			this.lblAmpSerial.Size = new System.Drawing.Size(163, 20);
            this.lblAmpSerial.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblAmpSerial.TabIndex = 3;
			this.lblAmpSerial.TabStop = false;
			this.lblAmpSerial.Text = "Not Available";
			this.lblAmpSerial.ToolTipText = null;
			// 
			// lblAmpModel
			// 
			this.lblAmpModel.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.lblAmpModel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAmpModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblAmpModel.Location = new System.Drawing.Point(183, 16);
			this.lblAmpModel.Name = "lblAmpModel";
			this.lblAmpModel.Size = new System.Drawing.Size(163, 20);
			this.lblAmpModel.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblAmpModel.TabIndex = 1;
			this.lblAmpModel.TabStop = false;
			this.lblAmpModel.Text = "Not Available";
			this.lblAmpModel.ToolTipText = null;
			// 
			// lblFirmwareVersion
			// 
			this.lblFirmwareVersion.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.lblFirmwareVersion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFirmwareVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
			this.lblFirmwareVersion.Location = new System.Drawing.Point(454, 41);
			this.lblFirmwareVersion.Name = "lblFirmwareVersion";
			this.lblFirmwareVersion.Size = new System.Drawing.Size(163, 20);
			this.lblFirmwareVersion.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblFirmwareVersion.TabIndex = 4;
			this.lblFirmwareVersion.TabStop = false;
			this.lblFirmwareVersion.Text = "Not Available";
			this.lblFirmwareVersion.ToolTipText = null;
            // 
            // tbChannelLabel2
            // 
			this.tbChannelLabel2.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChannelLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChannelLabel2.Location = new System.Drawing.Point(394, 65);
			this.tbChannelLabel2.MaxLength = 31;
            this.tbChannelLabel2.Name = "tbChannelLabel2";
            this.tbChannelLabel2.ResetParamString = "Channel 2";
			this.tbChannelLabel2.Size = new System.Drawing.Size(226, 20);
			stateVariableItem61.NodeAddr = ((ushort)(0));
			stateVariableItem61.NubID = ((ushort)(0));
			stateVariableItem61.ObjectAddrStr = "0.0.0";
			stateVariableItem61.ParamID = ((ushort)(201));
			stateVariableItem61.VDAddr = ((byte)(0));
			this.tbChannelLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem61};
			this.tbChannelLabel2.TabIndex = 6;
			this.tbChannelLabel2.Text = "";
			this.tbChannelLabel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChannelLabel2.ToolTipText = null;
            // 
            // tbChannelLabel1
            // 
			this.tbChannelLabel1.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbChannelLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbChannelLabel1.Location = new System.Drawing.Point(163, 65);
			this.tbChannelLabel1.MaxLength = 31;
            this.tbChannelLabel1.Name = "tbChannelLabel1";
            this.tbChannelLabel1.ResetParamString = "Channel 1";
			this.tbChannelLabel1.Size = new System.Drawing.Size(226, 20);
			stateVariableItem63.NodeAddr = ((ushort)(0));
			stateVariableItem63.NubID = ((ushort)(0));
			stateVariableItem63.ObjectAddrStr = "0.0.0";
			stateVariableItem63.ParamID = ((ushort)(200));
			stateVariableItem63.VDAddr = ((byte)(0));
			this.tbChannelLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem63};
			this.tbChannelLabel1.TabIndex = 5;
			this.tbChannelLabel1.Text = "";
			this.tbChannelLabel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbChannelLabel1.ToolTipText = null;
            // 
            // pnlBackground
            // 
			this.pnlBackground.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.pnlBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.BackgroundImage")));
			this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pnlBackground.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.pnlBackground.BorderDraw = true;
			this.pnlBackground.Controls.Add(this.lblOutputLimiterLink);
			this.pnlBackground.Controls.Add(this.lblCompressorLink);
			this.pnlBackground.Controls.Add(this.btnOutputLimterTie);
			this.pnlBackground.Controls.Add(this.btnCompressorTie);
			this.pnlBackground.Controls.Add(this.teltaNexLabel20);
			this.pnlBackground.Controls.Add(this.teltaNexLabel19);
			this.pnlBackground.Controls.Add(this.teltaNexLabel18);
			this.pnlBackground.Controls.Add(this.teltaNexLabel17);
			this.pnlBackground.Controls.Add(this.teltaNexLabel16);
			this.pnlBackground.Controls.Add(this.teltaNexLabel15);
			this.pnlBackground.Controls.Add(this.teltaNexLabel14);
			this.pnlBackground.Controls.Add(this.teltaNexLabel13);
			this.pnlBackground.Controls.Add(this.teltaNexLabel12);
			this.pnlBackground.Controls.Add(this.teltaNexLabel11);
			this.pnlBackground.Controls.Add(this.teltaNexLabel10);
			this.pnlBackground.Controls.Add(this.teltaNexLabel9);
			this.pnlBackground.Controls.Add(this.teltaNexLabel8);
			this.pnlBackground.Controls.Add(this.teltaNexLabel7);
			this.pnlBackground.Controls.Add(this.teltaNexLabel6);
			this.pnlBackground.Controls.Add(this.teltaNexLabel5);
			this.pnlBackground.Controls.Add(this.teltaNexLabel4);
			this.pnlBackground.Controls.Add(this.teltaNexLabel3);
			this.pnlBackground.Controls.Add(this.teltaNexLabel2);
			this.pnlBackground.Controls.Add(this.teltaNexLabel1);
			this.pnlBackground.Controls.Add(this.lblActiveChannelTEXT);
			this.pnlBackground.Controls.Add(this.lblFirmwareVersionTEXT);
			this.pnlBackground.Controls.Add(this.lblAmpDateCodeTEXT);
			this.pnlBackground.Controls.Add(this.lblAmpSerialTEXT);
			this.pnlBackground.Controls.Add(this.lblAmpModelTEXT);
			this.pnlBackground.Controls.Add(this.tbChannelLabel1);
			this.pnlBackground.Controls.Add(this.tbChannelLabel2);
			this.pnlBackground.Controls.Add(this.lblPresetName20);
			this.pnlBackground.Controls.Add(this.lblFirmwareVersion);
			this.pnlBackground.Controls.Add(this.lblPresetName19);
			this.pnlBackground.Controls.Add(this.lblAmpModel);
			this.pnlBackground.Controls.Add(this.lblPresetName18);
			this.pnlBackground.Controls.Add(this.lblAmpDateCode);
			this.pnlBackground.Controls.Add(this.lblPresetName17);
			this.pnlBackground.Controls.Add(this.lblAmpSerial);
			this.pnlBackground.Controls.Add(this.lblPresetName16);
			this.pnlBackground.Controls.Add(this.tbChan1P1);
			this.pnlBackground.Controls.Add(this.lblPresetName15);
			this.pnlBackground.Controls.Add(this.tbChan1P8);
			this.pnlBackground.Controls.Add(this.lblPresetName14);
			this.pnlBackground.Controls.Add(this.tbChan1P5);
			this.pnlBackground.Controls.Add(this.lblPresetName13);
			this.pnlBackground.Controls.Add(this.tbChan1P7);
			this.pnlBackground.Controls.Add(this.lblPresetName12);
			this.pnlBackground.Controls.Add(this.tbChan1P4);
			this.pnlBackground.Controls.Add(this.lblPresetName11);
			this.pnlBackground.Controls.Add(this.tbChan1P3);
			this.pnlBackground.Controls.Add(this.lblPresetName10);
			this.pnlBackground.Controls.Add(this.tbChan1P6);
			this.pnlBackground.Controls.Add(this.lblPresetName9);
			this.pnlBackground.Controls.Add(this.tbChan1P2);
			this.pnlBackground.Controls.Add(this.lblPresetName8);
			this.pnlBackground.Controls.Add(this.tbChan1P10);
			this.pnlBackground.Controls.Add(this.lblPresetName7);
			this.pnlBackground.Controls.Add(this.tbChan1P9);
			this.pnlBackground.Controls.Add(this.lblPresetName6);
			this.pnlBackground.Controls.Add(this.tbChan2P8);
			this.pnlBackground.Controls.Add(this.lblPresetName5);
			this.pnlBackground.Controls.Add(this.tbChan2P1);
			this.pnlBackground.Controls.Add(this.lblPresetName4);
			this.pnlBackground.Controls.Add(this.tbChan2P5);
			this.pnlBackground.Controls.Add(this.lblPresetName3);
			this.pnlBackground.Controls.Add(this.tbChan2P7);
			this.pnlBackground.Controls.Add(this.lblPresetName2);
			this.pnlBackground.Controls.Add(this.tbChan2P4);
			this.pnlBackground.Controls.Add(this.lblPresetName1);
			this.pnlBackground.Controls.Add(this.tbChan2P3);
			this.pnlBackground.Controls.Add(this.tbChan2P19);
			this.pnlBackground.Controls.Add(this.tbChan2P6);
			this.pnlBackground.Controls.Add(this.tbChan2P20);
			this.pnlBackground.Controls.Add(this.tbChan2P2);
			this.pnlBackground.Controls.Add(this.tbChan2P12);
			this.pnlBackground.Controls.Add(this.tbChan2P10);
			this.pnlBackground.Controls.Add(this.tbChan2P16);
			this.pnlBackground.Controls.Add(this.tbChan2P9);
			this.pnlBackground.Controls.Add(this.tbChan2P13);
			this.pnlBackground.Controls.Add(this.tbChan1P18);
			this.pnlBackground.Controls.Add(this.tbChan2P14);
			this.pnlBackground.Controls.Add(this.tbChan1P11);
			this.pnlBackground.Controls.Add(this.tbChan2P17);
			this.pnlBackground.Controls.Add(this.tbChan1P15);
			this.pnlBackground.Controls.Add(this.tbChan2P15);
			this.pnlBackground.Controls.Add(this.tbChan1P17);
			this.pnlBackground.Controls.Add(this.tbChan2P11);
			this.pnlBackground.Controls.Add(this.tbChan1P14);
			this.pnlBackground.Controls.Add(this.tbChan2P18);
			this.pnlBackground.Controls.Add(this.tbChan1P13);
			this.pnlBackground.Controls.Add(this.tbChan1P19);
			this.pnlBackground.Controls.Add(this.tbChan1P16);
			this.pnlBackground.Controls.Add(this.tbChan1P20);
			this.pnlBackground.Controls.Add(this.tbChan1P12);
			this.pnlBackground.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.Default;
			this.pnlBackground.ConvertToCustomDelegate = null;
			this.pnlBackground.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlBackground.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlBackground.Location = new System.Drawing.Point(0, 24);
			this.pnlBackground.Margin = new System.Windows.Forms.Padding(0);
			this.pnlBackground.Name = "pnlBackground";
			this.pnlBackground.Size = new System.Drawing.Size(638, 677);
			this.pnlBackground.TabIndex = 1;
			// 
			// lblOutputLimiterLink
			// 
			this.lblOutputLimiterLink.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.lblOutputLimiterLink.Location = new System.Drawing.Point(457, 98);
			this.lblOutputLimiterLink.Name = "lblOutputLimiterLink";
			this.lblOutputLimiterLink.Size = new System.Drawing.Size(100, 5);
			this.lblOutputLimiterLink.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblOutputLimiterLink.TabIndex = 104;
			this.lblOutputLimiterLink.TabStop = false;
			this.lblOutputLimiterLink.Text = "OUTPUT LIMITER LINK";
			this.lblOutputLimiterLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblOutputLimiterLink.ToolTipText = null;
			// 
			// lblCompressorLink
			// 
			this.lblCompressorLink.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.lblCompressorLink.Location = new System.Drawing.Point(227, 98);
			this.lblCompressorLink.Name = "lblCompressorLink";
			this.lblCompressorLink.Size = new System.Drawing.Size(90, 5);
			this.lblCompressorLink.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblCompressorLink.TabIndex = 103;
			this.lblCompressorLink.TabStop = false;
			this.lblCompressorLink.Text = "COMPRESSOR LINK";
			this.lblCompressorLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCompressorLink.ToolTipText = null;
			// 
			// btnOutputLimterTie
			// 
			this.btnOutputLimterTie.BackColor = System.Drawing.Color.Transparent;
			this.btnOutputLimterTie.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.ModMinute;
			this.btnOutputLimterTie.EnableFlashing = false;
			this.btnOutputLimterTie.FlashInPhase = true;
			stateIndicationItem1.BackingColor = System.Drawing.Color.Black;
			stateIndicationItem1.BackingImage = null;
			stateIndicationItem1.LabelColor = System.Drawing.Color.White;
			stateIndicationItem1.LabelText = null;
			stateIndicationItem1.ObsoleteStateValue = "1";
			stateIndicationItem1.StateName = "Flash Off";
			this.btnOutputLimterTie.FlashOffStateIndicationItem = stateIndicationItem1;
			stateIndicationItem2.BackingColor = System.Drawing.Color.Red;
			stateIndicationItem2.BackingImage = null;
			stateIndicationItem2.LabelColor = System.Drawing.Color.White;
			stateIndicationItem2.LabelText = null;
			stateIndicationItem2.ObsoleteStateValue = "1";
			stateIndicationItem2.StateName = "Flash On";
			this.btnOutputLimterTie.FlashOnStateIndicationItem = stateIndicationItem2;
			this.btnOutputLimterTie.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOutputLimterTie.Location = new System.Drawing.Point(394, 90);
			this.btnOutputLimterTie.Name = "btnOutputLimterTie";
			stateIndicationItem3.BackingColor = System.Drawing.Color.Gray;
			stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
			stateIndicationItem3.LabelColor = System.Drawing.Color.White;
			stateIndicationItem3.LabelText = "Enable";
			stateIndicationItem3.ObsoleteStateValue = "1";
			stateIndicationItem3.StateName = "Off";
			this.btnOutputLimterTie.OffStateIndicationItem = stateIndicationItem3;
			stateIndicationItem4.BackingColor = System.Drawing.Color.Lime;
			stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
			stateIndicationItem4.LabelColor = System.Drawing.Color.White;
			stateIndicationItem4.LabelText = "Enabled";
			stateIndicationItem4.ObsoleteStateValue = "1";
			stateIndicationItem4.StateName = "On";
			this.btnOutputLimterTie.OnStateIndicationItem = stateIndicationItem4;
			this.btnOutputLimterTie.Size = new System.Drawing.Size(60, 20);
			this.btnOutputLimterTie.StateButtonIndicationItem = stateIndicationItem4;
			this.btnOutputLimterTie.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.btnOutputLimterTie.TabIndex = 102;
			this.btnOutputLimterTie.TextOffset = new System.Drawing.Point(9, 2);
			this.btnOutputLimterTie.TimerInterval = 0;
			this.btnOutputLimterTie.ToolTipText = null;
			// 
			// btnCompressorTie
			// 
			this.btnCompressorTie.BackColor = System.Drawing.Color.Transparent;
			this.btnCompressorTie.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.ModMinute;
			this.btnCompressorTie.EnableFlashing = false;
			this.btnCompressorTie.FlashInPhase = true;
			stateIndicationItem5.BackingColor = System.Drawing.Color.Black;
			stateIndicationItem5.BackingImage = null;
			stateIndicationItem5.LabelColor = System.Drawing.Color.White;
			stateIndicationItem5.LabelText = null;
			stateIndicationItem5.ObsoleteStateValue = "1";
			stateIndicationItem5.StateName = "Flash Off";
			this.btnCompressorTie.FlashOffStateIndicationItem = stateIndicationItem5;
			stateIndicationItem6.BackingColor = System.Drawing.Color.Red;
			stateIndicationItem6.BackingImage = null;
			stateIndicationItem6.LabelColor = System.Drawing.Color.White;
			stateIndicationItem6.LabelText = null;
			stateIndicationItem6.ObsoleteStateValue = "1";
			stateIndicationItem6.StateName = "Flash On";
			this.btnCompressorTie.FlashOnStateIndicationItem = stateIndicationItem6;
			this.btnCompressorTie.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCompressorTie.Location = new System.Drawing.Point(163, 90);
			this.btnCompressorTie.Name = "btnCompressorTie";
			stateIndicationItem7.BackingColor = System.Drawing.Color.Gray;
			stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem7.BackingImage")));
			stateIndicationItem7.LabelColor = System.Drawing.Color.White;
			stateIndicationItem7.LabelText = "Enable";
			stateIndicationItem7.ObsoleteStateValue = "1";
			stateIndicationItem7.StateName = "Off";
			this.btnCompressorTie.OffStateIndicationItem = stateIndicationItem7;
			stateIndicationItem8.BackingColor = System.Drawing.Color.Lime;
			stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem8.BackingImage")));
			stateIndicationItem8.LabelColor = System.Drawing.Color.White;
			stateIndicationItem8.LabelText = "Enabled";
			stateIndicationItem8.ObsoleteStateValue = "1";
			stateIndicationItem8.StateName = "On";
			this.btnCompressorTie.OnStateIndicationItem = stateIndicationItem8;
			this.btnCompressorTie.Size = new System.Drawing.Size(60, 20);
			this.btnCompressorTie.StateButtonIndicationItem = stateIndicationItem8;
			this.btnCompressorTie.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.btnCompressorTie.TabIndex = 101;
			this.btnCompressorTie.TextOffset = new System.Drawing.Point(9, 2);
			this.btnCompressorTie.TimerInterval = 0;
			this.btnCompressorTie.ToolTipText = null;
			// 
			// teltaNexLabel20
			// 
			this.teltaNexLabel20.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel20.Location = new System.Drawing.Point(13, 268);
			this.teltaNexLabel20.Name = "teltaNexLabel20";
			this.teltaNexLabel20.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel20.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel20.TabIndex = 100;
			this.teltaNexLabel20.TabStop = false;
			this.teltaNexLabel20.Text = "5";
			this.teltaNexLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel20.ToolTipText = null;
			// 
			// teltaNexLabel19
			// 
			this.teltaNexLabel19.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel19.Location = new System.Drawing.Point(10, 645);
			this.teltaNexLabel19.Name = "teltaNexLabel19";
			this.teltaNexLabel19.Size = new System.Drawing.Size(16, 5);
			this.teltaNexLabel19.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel19.TabIndex = 99;
			this.teltaNexLabel19.TabStop = false;
			this.teltaNexLabel19.Text = "20";
			this.teltaNexLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel19.ToolTipText = null;
			// 
			// teltaNexLabel18
			// 
			this.teltaNexLabel18.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel18.Location = new System.Drawing.Point(11, 620);
			this.teltaNexLabel18.Name = "teltaNexLabel18";
			this.teltaNexLabel18.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel18.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel18.TabIndex = 98;
			this.teltaNexLabel18.TabStop = false;
			this.teltaNexLabel18.Text = "19";
			this.teltaNexLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel18.ToolTipText = null;
			// 
			// teltaNexLabel17
			// 
			this.teltaNexLabel17.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel17.Location = new System.Drawing.Point(11, 596);
			this.teltaNexLabel17.Name = "teltaNexLabel17";
			this.teltaNexLabel17.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel17.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel17.TabIndex = 97;
			this.teltaNexLabel17.TabStop = false;
			this.teltaNexLabel17.Text = "18";
			this.teltaNexLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel17.ToolTipText = null;
			// 
			// teltaNexLabel16
			// 
			this.teltaNexLabel16.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel16.Location = new System.Drawing.Point(11, 569);
			this.teltaNexLabel16.Name = "teltaNexLabel16";
			this.teltaNexLabel16.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel16.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel16.TabIndex = 96;
			this.teltaNexLabel16.TabStop = false;
			this.teltaNexLabel16.Text = "17";
			this.teltaNexLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel16.ToolTipText = null;
			// 
			// teltaNexLabel15
			// 
			this.teltaNexLabel15.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel15.Location = new System.Drawing.Point(11, 544);
			this.teltaNexLabel15.Name = "teltaNexLabel15";
			this.teltaNexLabel15.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel15.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel15.TabIndex = 95;
			this.teltaNexLabel15.TabStop = false;
			this.teltaNexLabel15.Text = "16";
			this.teltaNexLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel15.ToolTipText = null;
			// 
			// teltaNexLabel14
			// 
			this.teltaNexLabel14.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel14.Location = new System.Drawing.Point(11, 519);
			this.teltaNexLabel14.Name = "teltaNexLabel14";
			this.teltaNexLabel14.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel14.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel14.TabIndex = 94;
			this.teltaNexLabel14.TabStop = false;
			this.teltaNexLabel14.Text = "15";
			this.teltaNexLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel14.ToolTipText = null;
			// 
			// teltaNexLabel13
			// 
			this.teltaNexLabel13.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel13.Location = new System.Drawing.Point(11, 494);
			this.teltaNexLabel13.Name = "teltaNexLabel13";
			this.teltaNexLabel13.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel13.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel13.TabIndex = 93;
			this.teltaNexLabel13.TabStop = false;
			this.teltaNexLabel13.Text = "14";
			this.teltaNexLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel13.ToolTipText = null;
			// 
			// teltaNexLabel12
			// 
			this.teltaNexLabel12.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel12.Location = new System.Drawing.Point(11, 469);
			this.teltaNexLabel12.Name = "teltaNexLabel12";
			this.teltaNexLabel12.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel12.TabIndex = 92;
			this.teltaNexLabel12.TabStop = false;
			this.teltaNexLabel12.Text = "13";
			this.teltaNexLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel12.ToolTipText = null;
			// 
			// teltaNexLabel11
			// 
			this.teltaNexLabel11.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel11.Location = new System.Drawing.Point(11, 445);
			this.teltaNexLabel11.Name = "teltaNexLabel11";
			this.teltaNexLabel11.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel11.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel11.TabIndex = 91;
			this.teltaNexLabel11.TabStop = false;
			this.teltaNexLabel11.Text = "12";
			this.teltaNexLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel11.ToolTipText = null;
			// 
			// teltaNexLabel10
			// 
			this.teltaNexLabel10.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel10.Location = new System.Drawing.Point(12, 421);
			this.teltaNexLabel10.Name = "teltaNexLabel10";
			this.teltaNexLabel10.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel10.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel10.TabIndex = 90;
			this.teltaNexLabel10.TabStop = false;
			this.teltaNexLabel10.Text = "11";
			this.teltaNexLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel10.ToolTipText = null;
			// 
			// teltaNexLabel9
			// 
			this.teltaNexLabel9.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel9.Location = new System.Drawing.Point(11, 394);
			this.teltaNexLabel9.Name = "teltaNexLabel9";
			this.teltaNexLabel9.Size = new System.Drawing.Size(14, 5);
			this.teltaNexLabel9.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel9.TabIndex = 84;
			this.teltaNexLabel9.TabStop = false;
			this.teltaNexLabel9.Text = "10";
			this.teltaNexLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel9.ToolTipText = null;
			// 
			// teltaNexLabel8
			// 
			this.teltaNexLabel8.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel8.Location = new System.Drawing.Point(13, 369);
			this.teltaNexLabel8.Name = "teltaNexLabel8";
			this.teltaNexLabel8.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel8.TabIndex = 89;
			this.teltaNexLabel8.TabStop = false;
			this.teltaNexLabel8.Text = "9";
			this.teltaNexLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel8.ToolTipText = null;
			// 
			// teltaNexLabel7
			// 
			this.teltaNexLabel7.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel7.Location = new System.Drawing.Point(13, 345);
			this.teltaNexLabel7.Name = "teltaNexLabel7";
			this.teltaNexLabel7.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel7.TabIndex = 88;
			this.teltaNexLabel7.TabStop = false;
			this.teltaNexLabel7.Text = "8";
			this.teltaNexLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel7.ToolTipText = null;
			// 
			// teltaNexLabel6
			// 
			this.teltaNexLabel6.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel6.Location = new System.Drawing.Point(13, 318);
			this.teltaNexLabel6.Name = "teltaNexLabel6";
			this.teltaNexLabel6.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel6.TabIndex = 87;
			this.teltaNexLabel6.TabStop = false;
			this.teltaNexLabel6.Text = "7";
			this.teltaNexLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel6.ToolTipText = null;
			// 
			// teltaNexLabel5
			// 
			this.teltaNexLabel5.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel5.Location = new System.Drawing.Point(13, 293);
			this.teltaNexLabel5.Name = "teltaNexLabel5";
			this.teltaNexLabel5.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel5.TabIndex = 86;
			this.teltaNexLabel5.TabStop = false;
			this.teltaNexLabel5.Text = "6";
			this.teltaNexLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel5.ToolTipText = null;
			// 
			// teltaNexLabel4
			// 
			this.teltaNexLabel4.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel4.Location = new System.Drawing.Point(13, 243);
			this.teltaNexLabel4.Name = "teltaNexLabel4";
			this.teltaNexLabel4.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel4.TabIndex = 85;
			this.teltaNexLabel4.TabStop = false;
			this.teltaNexLabel4.Text = "4";
			this.teltaNexLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel4.ToolTipText = null;
			// 
			// teltaNexLabel3
			// 
			this.teltaNexLabel3.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel3.Location = new System.Drawing.Point(13, 218);
			this.teltaNexLabel3.Name = "teltaNexLabel3";
			this.teltaNexLabel3.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel3.TabIndex = 84;
			this.teltaNexLabel3.TabStop = false;
			this.teltaNexLabel3.Text = "3";
			this.teltaNexLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel3.ToolTipText = null;
			// 
			// teltaNexLabel2
			// 
			this.teltaNexLabel2.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel2.Location = new System.Drawing.Point(13, 194);
			this.teltaNexLabel2.Name = "teltaNexLabel2";
			this.teltaNexLabel2.Size = new System.Drawing.Size(8, 5);
			this.teltaNexLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel2.TabIndex = 83;
			this.teltaNexLabel2.TabStop = false;
			this.teltaNexLabel2.Text = "2";
			this.teltaNexLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel2.ToolTipText = null;
			// 
			// teltaNexLabel1
			// 
			this.teltaNexLabel1.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.teltaNexLabel1.Location = new System.Drawing.Point(14, 170);
			this.teltaNexLabel1.Name = "teltaNexLabel1";
			this.teltaNexLabel1.Size = new System.Drawing.Size(5, 5);
			this.teltaNexLabel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel1.TabIndex = 82;
			this.teltaNexLabel1.TabStop = false;
			this.teltaNexLabel1.Text = "1";
			this.teltaNexLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel1.ToolTipText = null;
			// 
			// lblActiveChannelTEXT
			// 
			this.lblActiveChannelTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.lblActiveChannelTEXT.Location = new System.Drawing.Point(46, 73);
			this.lblActiveChannelTEXT.Name = "lblActiveChannelTEXT";
			this.lblActiveChannelTEXT.Size = new System.Drawing.Size(118, 5);
			this.lblActiveChannelTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblActiveChannelTEXT.TabIndex = 80;
			this.lblActiveChannelTEXT.TabStop = false;
			this.lblActiveChannelTEXT.Text = "ACTIVE CHANNEL LABELS";
			this.lblActiveChannelTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblActiveChannelTEXT.ToolTipText = null;
			// 
			// lblFirmwareVersionTEXT
			// 
			this.lblFirmwareVersionTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.lblFirmwareVersionTEXT.Location = new System.Drawing.Point(357, 49);
			this.lblFirmwareVersionTEXT.Name = "lblFirmwareVersionTEXT";
			this.lblFirmwareVersionTEXT.Size = new System.Drawing.Size(92, 5);
			this.lblFirmwareVersionTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblFirmwareVersionTEXT.TabIndex = 79;
			this.lblFirmwareVersionTEXT.TabStop = false;
			this.lblFirmwareVersionTEXT.Text = "FIRMWARE VERSION";
			this.lblFirmwareVersionTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFirmwareVersionTEXT.ToolTipText = null;
			// 
			// lblAmpDateCodeTEXT
			// 
			this.lblAmpDateCodeTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.lblAmpDateCodeTEXT.Location = new System.Drawing.Point(370, 24);
			this.lblAmpDateCodeTEXT.Name = "lblAmpDateCodeTEXT";
			this.lblAmpDateCodeTEXT.Size = new System.Drawing.Size(76, 5);
			this.lblAmpDateCodeTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblAmpDateCodeTEXT.TabIndex = 78;
			this.lblAmpDateCodeTEXT.TabStop = false;
			this.lblAmpDateCodeTEXT.Text = "AMP DATE CODE";
			this.lblAmpDateCodeTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAmpDateCodeTEXT.ToolTipText = null;
			// 
			// lblAmpSerialTEXT
			// 
			this.lblAmpSerialTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.lblAmpSerialTEXT.Location = new System.Drawing.Point(119, 49);
			this.lblAmpSerialTEXT.Name = "lblAmpSerialTEXT";
			this.lblAmpSerialTEXT.Size = new System.Drawing.Size(56, 5);
			this.lblAmpSerialTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblAmpSerialTEXT.TabIndex = 77;
			this.lblAmpSerialTEXT.TabStop = false;
			this.lblAmpSerialTEXT.Text = "AMP SERIAL";
			this.lblAmpSerialTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAmpSerialTEXT.ToolTipText = null;
			// 
			// lblAmpModelTEXT
			// 
			this.lblAmpModelTEXT.Font = new System.Drawing.Font("Crown SA Tight", 7.5F);
			this.lblAmpModelTEXT.Location = new System.Drawing.Point(121, 24);
			this.lblAmpModelTEXT.Name = "lblAmpModelTEXT";
			this.lblAmpModelTEXT.Size = new System.Drawing.Size(54, 5);
			this.lblAmpModelTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblAmpModelTEXT.TabIndex = 76;
			this.lblAmpModelTEXT.TabStop = false;
			this.lblAmpModelTEXT.Text = "AMP MODEL";
			this.lblAmpModelTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAmpModelTEXT.ToolTipText = null;
            // 
            // PIPGeneralFormITECH
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScrollMinSize = new System.Drawing.Size(440, 266);
            this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(638, 701);
            this.Controls.Add(this.pnlBackground);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PIPGeneralFormITECH";
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNamePreset19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPresetName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan2P8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChan1P8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbChannelLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputLimiterLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompressorLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOutputLimterTie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompressorTie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teltaNexLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblActiveChannelTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersionTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpDateCodeTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpSerialTEXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmpModelTEXT)).EndInit();
            this.ResumeLayout(false);

		}
	}

}
