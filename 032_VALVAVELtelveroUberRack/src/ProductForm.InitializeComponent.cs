/*
 * Builds the form's panel of input and output meters, mute, solo and threshold indicators bound to
 * parameter IDs, plus preset buttons and menus wired to handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using VALVAVEL.ProductCommon;
using System.IO;
using System.Resources;
using System.Collections.Generic;
using EventLog;
using VALVAVEL.Pro;
using telveroCommon;
using Foundation;
using AccessControl;
using System.Diagnostics;
using System.Security.Cryptography;
using VALVAVEL.telvero.UberRack.Editors;
using PropId = telveroCommon.VALVAVEL.Pro.PropId;

namespace VALVAVEL.telvero.UberRack
{
public partial class ProductForm : TELTANEX.VALRIBEX.Controls.TeltaNexProductForm
{
    /// <summary>
    /// Layout is suspended and BeginInit called before any property is set, then resumed and ended
    /// at the end, so controls are laid out only once.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductForm));
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg1 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg2 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg3 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem1 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem1 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem2 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem3 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem4 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg4 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg5 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg6 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg7 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg8 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem2 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem5 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem6 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem7 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem8 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg9 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg10 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg11 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg12 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg13 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem3 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg14 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg15 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg16 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg17 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg18 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem4 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg19 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg20 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg21 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg22 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg23 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem5 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg24 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg25 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg26 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg27 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg28 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem6 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg29 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg30 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg31 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg32 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg33 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem7 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg34 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg35 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg36 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg37 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg38 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem8 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg39 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg40 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg41 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg42 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg43 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem9 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem9 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem10 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem11 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem12 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem13 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem14 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem15 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem16 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem17 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem18 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem19 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem20 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem21 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem22 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem23 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem24 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem25 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem26 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem10 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem27 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem28 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem11 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem29 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem30 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem12 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem31 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem32 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem13 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem33 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem34 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem14 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem35 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem36 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem15 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem37 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem38 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem16 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem39 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem40 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem17 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem41 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem42 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem43 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem44 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem45 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem46 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem47 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem48 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem18 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem19 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem20 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem21 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem22 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem23 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem24 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem25 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem26 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem27 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem28 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        TELTANEX.VALRIBEX.Controls.StateVariableItem stateVariableItem29 = new TELTANEX.VALRIBEX.Controls.StateVariableItem();
        ImageContainer imageContainer1 = new ImageContainer();
        ImageContainer imageContainer2 = new ImageContainer();
        this.Tooltips = new System.Windows.Forms.ToolTip(this.components);
        this.MeterButton = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
        this.OpenDeviceDialog = new System.Windows.Forms.OpenFileDialog();
        this.SaveDeviceDialog = new System.Windows.Forms.SaveFileDialog();
        this.OpenPresetDialog = new System.Windows.Forms.OpenFileDialog();
        this.SavePresetDialog = new System.Windows.Forms.SaveFileDialog();
        this.BlinkImageList = new System.Windows.Forms.ImageList(this.components);
        this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
        this.DevicePanel = new TELTANEX.VALRIBEX.Controls.TeltaNexPanel();
        this.Sync = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.DeleteButton = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
        this.PresetLabel = new System.Windows.Forms.Label();
        this.OutputThreshold8 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.OutputThreshold7 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.OutputThreshold6 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.OutputThreshold5 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.OutputThreshold4 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.OutputThreshold3 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.OutputThreshold2 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.OutputThreshold1 = new TELTANEX.VALRIBEX.Controls.TeltaNexImgList();
        this.Solo8Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Solo7Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Solo6Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Solo5Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Solo4Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Solo3Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Solo2Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Solo1Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute8Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute7Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute6Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute5Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute4Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute3Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute2Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.Mute1Button = new TELTANEX.VALRIBEX.Controls.TeltaNexBtnList();
        this.StoreButton = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
        this.LoadButton = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
        this.InputMeter1 = new telveroGradMeter();
        this.InputMeter2 = new telveroGradMeter();
        this.InputMeter3 = new telveroGradMeter();
        this.InputMeter4 = new telveroGradMeter();
        this.OutputMeter1 = new telveroGradMeter();
        this.OutputMeter2 = new telveroGradMeter();
        this.OutputMeter3 = new telveroGradMeter();
        this.OutputMeter4 = new telveroGradMeter();
        this.OutputMeter5 = new telveroGradMeter();
        this.OutputMeter6 = new telveroGradMeter();
        this.OutputMeter7 = new telveroGradMeter();
        this.OutputMeter8 = new telveroGradMeter();
        this.EmptyLabel = new System.Windows.Forms.Label();
        this.RTAIcon = new telveroObjectIcon();
        this.Output8Label = new System.Windows.Forms.Label();
        this.Output7Label = new System.Windows.Forms.Label();
        this.Output6Label = new System.Windows.Forms.Label();
        this.Output5Label = new System.Windows.Forms.Label();
        this.Output4Label = new System.Windows.Forms.Label();
        this.Output3Label = new System.Windows.Forms.Label();
        this.Output2Label = new System.Windows.Forms.Label();
        this.Output1Label = new System.Windows.Forms.Label();
        this.Input4Label = new System.Windows.Forms.Label();
        this.Input3Label = new System.Windows.Forms.Label();
        this.Input2Label = new System.Windows.Forms.Label();
        this.Input1Label = new System.Windows.Forms.Label();
        this.ProductMenu = new System.Windows.Forms.MenuStrip();
        this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deviceFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.presetFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deviceFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.presetFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        this.printParameterValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
        this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.copyPresetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.configurationWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.zoneControllerWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.utilitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.manageRolesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
        this.deviceInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deviceLocateOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deviceLocateOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
        this.aboutDriveRackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.generateFactoryPresetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.generateConfigStateFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.forceGarbageCollectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        ((System.ComponentModel.ISupportInitialize)(this.MeterButton)).BeginInit();
        this.toolStripContainer1.ContentPanel.SuspendLayout();
        this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
        this.toolStripContainer1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.DevicePanel)).BeginInit();
        this.DevicePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.Sync)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DeleteButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold8)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo8Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo7Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo6Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo5Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo4Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo3Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo2Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo1Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute8Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute7Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute6Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute5Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute4Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute3Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute2Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute1Button)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.StoreButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.LoadButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter8)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RTAIcon)).BeginInit();
        this.ProductMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // MeterButton
        // 
        this.MeterButton.Action = TELTANEX.VALRIBEX.Controls.OnOffAction.Pulse;
        this.MeterButton.BackColor = System.Drawing.Color.Transparent;
        this.MeterButton.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Interval500;
        this.MeterButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.MeterButton.EnableFlashing = false;
        this.MeterButton.FlashInPhase = true;
        stateIndicationItem1.BackingColor = System.Drawing.Color.Black;
        stateIndicationItem1.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem1.BackingImage")));
        stateIndicationItem1.LabelColor = System.Drawing.Color.White;
        stateIndicationItem1.LabelText = null;
        stateIndicationItem1.ObsoleteStateValue = "1";
        stateIndicationItem1.StateName = "Flash Off";
        this.MeterButton.FlashOffStateIndicationItem = stateIndicationItem1;
        stateIndicationItem2.BackingColor = System.Drawing.Color.Red;
        stateIndicationItem2.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem2.BackingImage")));
        stateIndicationItem2.LabelColor = System.Drawing.Color.White;
        stateIndicationItem2.LabelText = null;
        stateIndicationItem2.ObsoleteStateValue = "1";
        stateIndicationItem2.StateName = "Flash On";
        this.MeterButton.FlashOnStateIndicationItem = stateIndicationItem2;
        this.MeterButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.MeterButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.MeterButton.Location = new System.Drawing.Point(339, 428);
        this.MeterButton.Name = "MeterButton";
        stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
        stateIndicationItem3.LabelColor = System.Drawing.Color.White;
        stateIndicationItem3.LabelText = null;
        stateIndicationItem3.ObsoleteStateValue = "1";
        stateIndicationItem3.StateName = "Off";
        this.MeterButton.OffStateIndicationItem = stateIndicationItem3;
        stateIndicationItem4.BackingColor = System.Drawing.Color.Lime;
        stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
        stateIndicationItem4.LabelColor = System.Drawing.Color.White;
        stateIndicationItem4.LabelText = null;
        stateIndicationItem4.ObsoleteStateValue = "1";
        stateIndicationItem4.StateName = "On";
        this.MeterButton.OnStateIndicationItem = stateIndicationItem4;
        this.MeterButton.Size = new System.Drawing.Size(22, 9);
        this.MeterButton.StateButtonIndicationItem = stateIndicationItem4;
        this.MeterButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.MeterButton.TabIndex = 153;
        this.MeterButton.TextOffset = new System.Drawing.Point(11, 4);
        this.MeterButton.TimerInterval = 0;
        this.Tooltips.SetToolTip(this.MeterButton, "Enable/disable meters");
        this.MeterButton.ToolTipText = null;
        this.MeterButton.Click += new System.EventHandler(this.MeterButton_Click);
        // 
        // OpenDeviceDialog
        // 
        this.OpenDeviceDialog.DefaultExt = "dalbenia.Device";
        this.OpenDeviceDialog.Filter = "DriveRack Device|*.dalbenia.Device|All files|*.*";
        this.OpenDeviceDialog.Title = "Open Device File...";
        // 
        // SaveDeviceDialog
        // 
        this.SaveDeviceDialog.DefaultExt = "dalbenia.Device";
        this.SaveDeviceDialog.Filter = "DriveRack Device|*.dalbenia.Device|All files|*.*";
        this.SaveDeviceDialog.Title = "Save Device File...";
        // 
        // OpenPresetDialog
        // 
        this.OpenPresetDialog.DefaultExt = "dalbenia.preset";
        this.OpenPresetDialog.Filter = "DriveRack Preset|*.dalbenia.preset|All files|*.*";
        // 
        // SavePresetDialog
        // 
        this.SavePresetDialog.DefaultExt = "dalbenia.preset";
        this.SavePresetDialog.Filter = "DriveRack Preset|*.dalbenia.preset|All files|*.*";
        // 
        // BlinkImageList
        // 
        this.BlinkImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BlinkImageList.ImageStream")));
        this.BlinkImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.BlinkImageList.Images.SetKeyName(0, "");
        this.BlinkImageList.Images.SetKeyName(1, "");
        // 
        // toolStripContainer1
        // 
        // 
        // toolStripContainer1.ContentPanel
        // 
        this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        this.toolStripContainer1.ContentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.toolStripContainer1.ContentPanel.Controls.Add(this.DevicePanel);
        this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(811, 549);
        this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
        this.toolStripContainer1.Name = "toolStripContainer1";
        this.toolStripContainer1.Size = new System.Drawing.Size(811, 573);
        this.toolStripContainer1.TabIndex = 59;
        this.toolStripContainer1.Text = "toolStripContainer1";
        // 
        // toolStripContainer1.TopToolStripPanel
        // 
        this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.ProductMenu);
        // 
        // DevicePanel
        // 
        this.DevicePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
        this.DevicePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DevicePanel.BackgroundImage")));
        this.DevicePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.DevicePanel.BorderDraw = false;
        this.DevicePanel.Controls.Add(this.Sync);
        this.DevicePanel.Controls.Add(this.DeleteButton);
        this.DevicePanel.Controls.Add(this.PresetLabel);
        this.DevicePanel.Controls.Add(this.OutputThreshold8);
        this.DevicePanel.Controls.Add(this.OutputThreshold7);
        this.DevicePanel.Controls.Add(this.OutputThreshold6);
        this.DevicePanel.Controls.Add(this.OutputThreshold5);
        this.DevicePanel.Controls.Add(this.OutputThreshold4);
        this.DevicePanel.Controls.Add(this.OutputThreshold3);
        this.DevicePanel.Controls.Add(this.OutputThreshold2);
        this.DevicePanel.Controls.Add(this.OutputThreshold1);
        this.DevicePanel.Controls.Add(this.Solo8Button);
        this.DevicePanel.Controls.Add(this.Solo7Button);
        this.DevicePanel.Controls.Add(this.Solo6Button);
        this.DevicePanel.Controls.Add(this.Solo5Button);
        this.DevicePanel.Controls.Add(this.Solo4Button);
        this.DevicePanel.Controls.Add(this.Solo3Button);
        this.DevicePanel.Controls.Add(this.Solo2Button);
        this.DevicePanel.Controls.Add(this.Solo1Button);
        this.DevicePanel.Controls.Add(this.Mute8Button);
        this.DevicePanel.Controls.Add(this.Mute7Button);
        this.DevicePanel.Controls.Add(this.Mute6Button);
        this.DevicePanel.Controls.Add(this.Mute5Button);
        this.DevicePanel.Controls.Add(this.Mute4Button);
        this.DevicePanel.Controls.Add(this.Mute3Button);
        this.DevicePanel.Controls.Add(this.Mute2Button);
        this.DevicePanel.Controls.Add(this.Mute1Button);
        this.DevicePanel.Controls.Add(this.StoreButton);
        this.DevicePanel.Controls.Add(this.LoadButton);
        this.DevicePanel.Controls.Add(this.MeterButton);
        this.DevicePanel.Controls.Add(this.InputMeter1);
        this.DevicePanel.Controls.Add(this.InputMeter2);
        this.DevicePanel.Controls.Add(this.InputMeter3);
        this.DevicePanel.Controls.Add(this.InputMeter4);
        this.DevicePanel.Controls.Add(this.OutputMeter1);
        this.DevicePanel.Controls.Add(this.OutputMeter2);
        this.DevicePanel.Controls.Add(this.OutputMeter3);
        this.DevicePanel.Controls.Add(this.OutputMeter4);
        this.DevicePanel.Controls.Add(this.OutputMeter5);
        this.DevicePanel.Controls.Add(this.OutputMeter6);
        this.DevicePanel.Controls.Add(this.OutputMeter7);
        this.DevicePanel.Controls.Add(this.OutputMeter8);
        this.DevicePanel.Controls.Add(this.EmptyLabel);
        this.DevicePanel.Controls.Add(this.RTAIcon);
        this.DevicePanel.Controls.Add(this.Output8Label);
        this.DevicePanel.Controls.Add(this.Output7Label);
        this.DevicePanel.Controls.Add(this.Output6Label);
        this.DevicePanel.Controls.Add(this.Output5Label);
        this.DevicePanel.Controls.Add(this.Output4Label);
        this.DevicePanel.Controls.Add(this.Output3Label);
        this.DevicePanel.Controls.Add(this.Output2Label);
        this.DevicePanel.Controls.Add(this.Output1Label);
        this.DevicePanel.Controls.Add(this.Input4Label);
        this.DevicePanel.Controls.Add(this.Input3Label);
        this.DevicePanel.Controls.Add(this.Input2Label);
        this.DevicePanel.Controls.Add(this.Input1Label);
        this.DevicePanel.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
        this.DevicePanel.ConvertToCustomDelegate = null;
        this.DevicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.DevicePanel.GradientColorEnd = System.Drawing.Color.Gray;
        this.DevicePanel.GradientColorStart = System.Drawing.Color.DarkGray;
        this.DevicePanel.Location = new System.Drawing.Point(0, 0);
        this.DevicePanel.Name = "DevicePanel";
        this.DevicePanel.Size = new System.Drawing.Size(811, 549);
        this.DevicePanel.TabIndex = 0;
        // 
        // Sync
        // 
        this.Sync.BackColor = System.Drawing.Color.Black;
        this.Sync.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Sync.Location = new System.Drawing.Point(42, 510);
        minMaxImg1.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg1.Image")));
        minMaxImg1.MaxString = "No Sync";
        minMaxImg1.MinString = "No Sync";
        minMaxImg2.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg2.Image")));
        minMaxImg2.MaxString = "48 kHz";
        minMaxImg2.MinString = "48 kHz";
        minMaxImg3.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg3.Image")));
        minMaxImg3.MaxString = "96 kHz";
        minMaxImg3.MinString = "96 kHz";
        this.Sync.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg1,
        minMaxImg2,
        minMaxImg3};
        this.Sync.Name = "Sync";
        this.Sync.Size = new System.Drawing.Size(12, 10);
        stateVariableItem1.NodeAddr = ((ushort)(0));
        stateVariableItem1.NubID = ((ushort)(0));
        stateVariableItem1.ObjectAddrStr = "0.0.0";
        stateVariableItem1.ParamID = ((ushort)(5));
        stateVariableItem1.VDAddr = ((byte)(0));
        this.Sync.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem1};
        this.Sync.TabIndex = 174;
        this.Sync.TabStop = false;
        this.Sync.ToolTipText = null;
        this.Sync.Click += new System.EventHandler(this.UtilitiesMenu_Click);
        // 
        // DeleteButton
        // 
        this.DeleteButton.Action = TELTANEX.VALRIBEX.Controls.OnOffAction.Pulse;
        this.DeleteButton.BackColor = System.Drawing.Color.Transparent;
        this.DeleteButton.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Interval500;
        this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.DeleteButton.EnableFlashing = false;
        this.DeleteButton.FlashInPhase = true;
        stateIndicationItem5.BackingColor = System.Drawing.Color.Black;
        stateIndicationItem5.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem5.BackingImage")));
        stateIndicationItem5.LabelColor = System.Drawing.Color.White;
        stateIndicationItem5.LabelText = null;
        stateIndicationItem5.ObsoleteStateValue = "1";
        stateIndicationItem5.StateName = "Flash Off";
        this.DeleteButton.FlashOffStateIndicationItem = stateIndicationItem5;
        stateIndicationItem6.BackingColor = System.Drawing.Color.Red;
        stateIndicationItem6.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem6.BackingImage")));
        stateIndicationItem6.LabelColor = System.Drawing.Color.White;
        stateIndicationItem6.LabelText = null;
        stateIndicationItem6.ObsoleteStateValue = "1";
        stateIndicationItem6.StateName = "Flash On";
        this.DeleteButton.FlashOnStateIndicationItem = stateIndicationItem6;
        this.DeleteButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.DeleteButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.DeleteButton.Location = new System.Drawing.Point(603, 23);
        this.DeleteButton.Name = "DeleteButton";
        stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem7.BackingImage")));
        stateIndicationItem7.LabelColor = System.Drawing.Color.White;
        stateIndicationItem7.LabelText = null;
        stateIndicationItem7.ObsoleteStateValue = "1";
        stateIndicationItem7.StateName = "Off";
        this.DeleteButton.OffStateIndicationItem = stateIndicationItem7;
        stateIndicationItem8.BackingColor = System.Drawing.Color.Red;
        stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem8.BackingImage")));
        stateIndicationItem8.LabelColor = System.Drawing.Color.White;
        stateIndicationItem8.LabelText = null;
        stateIndicationItem8.ObsoleteStateValue = "1";
        stateIndicationItem8.StateName = "On";
        this.DeleteButton.OnStateIndicationItem = stateIndicationItem8;
        this.DeleteButton.Size = new System.Drawing.Size(22, 9);
        this.DeleteButton.StateButtonIndicationItem = stateIndicationItem8;
        this.DeleteButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.DeleteButton.TabIndex = 120;
        this.DeleteButton.TextOffset = new System.Drawing.Point(11, 4);
        this.DeleteButton.TimerInterval = 0;
        this.DeleteButton.ToolTipText = null;
        this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
        // 
        // PresetLabel
        // 
        this.PresetLabel.BackColor = System.Drawing.Color.Transparent;
        this.PresetLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.PresetLabel.Location = new System.Drawing.Point(287, 18);
        this.PresetLabel.Name = "PresetLabel";
        this.PresetLabel.Size = new System.Drawing.Size(179, 20);
        this.PresetLabel.TabIndex = 117;
        this.PresetLabel.Text = "Preset";
        this.PresetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // OutputThreshold8
        // 
        this.OutputThreshold8.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold8.Location = new System.Drawing.Point(305, 333);
        minMaxImg4.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg4.Image")));
        minMaxImg4.MaxString = "0";
        minMaxImg4.MinString = "0";
        minMaxImg5.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg5.Image")));
        minMaxImg5.MaxString = "1";
        minMaxImg5.MinString = "1";
        minMaxImg6.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg6.Image")));
        minMaxImg6.MaxString = "2";
        minMaxImg6.MinString = "2";
        minMaxImg7.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg7.Image")));
        minMaxImg7.MaxString = "4";
        minMaxImg7.MinString = "3";
        minMaxImg8.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg8.Image")));
        minMaxImg8.MaxString = "5";
        minMaxImg8.MinString = "5";
        this.OutputThreshold8.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg4,
        minMaxImg5,
        minMaxImg6,
        minMaxImg7,
        minMaxImg8};
        this.OutputThreshold8.Name = "OutputThreshold8";
        this.OutputThreshold8.Size = new System.Drawing.Size(5, 6);
        stateVariableItem2.NodeAddr = ((ushort)(0));
        stateVariableItem2.NubID = ((ushort)(0));
        stateVariableItem2.ObjectAddrStr = "0.0.0";
        stateVariableItem2.ParamID = ((ushort)(20));
        stateVariableItem2.VDAddr = ((byte)(0));
        this.OutputThreshold8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem2};
        this.OutputThreshold8.TabIndex = 140;
        this.OutputThreshold8.TabStop = false;
        this.OutputThreshold8.ToolTipText = null;
        // 
        // OutputThreshold7
        // 
        this.OutputThreshold7.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold7.Location = new System.Drawing.Point(280, 333);
        minMaxImg9.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg9.Image")));
        minMaxImg9.MaxString = "0";
        minMaxImg9.MinString = "0";
        minMaxImg10.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg10.Image")));
        minMaxImg10.MaxString = "1";
        minMaxImg10.MinString = "1";
        minMaxImg11.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg11.Image")));
        minMaxImg11.MaxString = "2";
        minMaxImg11.MinString = "2";
        minMaxImg12.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg12.Image")));
        minMaxImg12.MaxString = "4";
        minMaxImg12.MinString = "3";
        minMaxImg13.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg13.Image")));
        minMaxImg13.MaxString = "5";
        minMaxImg13.MinString = "5";
        this.OutputThreshold7.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg9,
        minMaxImg10,
        minMaxImg11,
        minMaxImg12,
        minMaxImg13};
        this.OutputThreshold7.Name = "OutputThreshold7";
        this.OutputThreshold7.Size = new System.Drawing.Size(5, 6);
        stateVariableItem3.NodeAddr = ((ushort)(0));
        stateVariableItem3.NubID = ((ushort)(0));
        stateVariableItem3.ObjectAddrStr = "0.0.0";
        stateVariableItem3.ParamID = ((ushort)(19));
        stateVariableItem3.VDAddr = ((byte)(0));
        this.OutputThreshold7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem3};
        this.OutputThreshold7.TabIndex = 139;
        this.OutputThreshold7.TabStop = false;
        this.OutputThreshold7.ToolTipText = null;
        // 
        // OutputThreshold6
        // 
        this.OutputThreshold6.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold6.Location = new System.Drawing.Point(254, 333);
        minMaxImg14.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg14.Image")));
        minMaxImg14.MaxString = "0";
        minMaxImg14.MinString = "0";
        minMaxImg15.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg15.Image")));
        minMaxImg15.MaxString = "1";
        minMaxImg15.MinString = "1";
        minMaxImg16.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg16.Image")));
        minMaxImg16.MaxString = "2";
        minMaxImg16.MinString = "2";
        minMaxImg17.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg17.Image")));
        minMaxImg17.MaxString = "4";
        minMaxImg17.MinString = "3";
        minMaxImg18.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg18.Image")));
        minMaxImg18.MaxString = "5";
        minMaxImg18.MinString = "5";
        this.OutputThreshold6.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg14,
        minMaxImg15,
        minMaxImg16,
        minMaxImg17,
        minMaxImg18};
        this.OutputThreshold6.Name = "OutputThreshold6";
        this.OutputThreshold6.Size = new System.Drawing.Size(5, 6);
        stateVariableItem4.NodeAddr = ((ushort)(0));
        stateVariableItem4.NubID = ((ushort)(0));
        stateVariableItem4.ObjectAddrStr = "0.0.0";
        stateVariableItem4.ParamID = ((ushort)(18));
        stateVariableItem4.VDAddr = ((byte)(0));
        this.OutputThreshold6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem4};
        this.OutputThreshold6.TabIndex = 138;
        this.OutputThreshold6.TabStop = false;
        this.OutputThreshold6.ToolTipText = null;
        // 
        // OutputThreshold5
        // 
        this.OutputThreshold5.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold5.Location = new System.Drawing.Point(229, 333);
        minMaxImg19.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg19.Image")));
        minMaxImg19.MaxString = "0";
        minMaxImg19.MinString = "0";
        minMaxImg20.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg20.Image")));
        minMaxImg20.MaxString = "1";
        minMaxImg20.MinString = "1";
        minMaxImg21.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg21.Image")));
        minMaxImg21.MaxString = "2";
        minMaxImg21.MinString = "2";
        minMaxImg22.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg22.Image")));
        minMaxImg22.MaxString = "4";
        minMaxImg22.MinString = "3";
        minMaxImg23.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg23.Image")));
        minMaxImg23.MaxString = "5";
        minMaxImg23.MinString = "5";
        this.OutputThreshold5.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg19,
        minMaxImg20,
        minMaxImg21,
        minMaxImg22,
        minMaxImg23};
        this.OutputThreshold5.Name = "OutputThreshold5";
        this.OutputThreshold5.Size = new System.Drawing.Size(5, 6);
        stateVariableItem5.NodeAddr = ((ushort)(0));
        stateVariableItem5.NubID = ((ushort)(0));
        stateVariableItem5.ObjectAddrStr = "0.0.0";
        stateVariableItem5.ParamID = ((ushort)(17));
        stateVariableItem5.VDAddr = ((byte)(0));
        this.OutputThreshold5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem5};
        this.OutputThreshold5.TabIndex = 137;
        this.OutputThreshold5.TabStop = false;
        this.OutputThreshold5.ToolTipText = null;
        // 
        // OutputThreshold4
        // 
        this.OutputThreshold4.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold4.Location = new System.Drawing.Point(203, 333);
        minMaxImg24.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg24.Image")));
        minMaxImg24.MaxString = "0";
        minMaxImg24.MinString = "0";
        minMaxImg25.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg25.Image")));
        minMaxImg25.MaxString = "1";
        minMaxImg25.MinString = "1";
        minMaxImg26.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg26.Image")));
        minMaxImg26.MaxString = "2";
        minMaxImg26.MinString = "2";
        minMaxImg27.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg27.Image")));
        minMaxImg27.MaxString = "4";
        minMaxImg27.MinString = "3";
        minMaxImg28.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg28.Image")));
        minMaxImg28.MaxString = "5";
        minMaxImg28.MinString = "5";
        this.OutputThreshold4.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg24,
        minMaxImg25,
        minMaxImg26,
        minMaxImg27,
        minMaxImg28};
        this.OutputThreshold4.Name = "OutputThreshold4";
        this.OutputThreshold4.Size = new System.Drawing.Size(5, 6);
        stateVariableItem6.NodeAddr = ((ushort)(0));
        stateVariableItem6.NubID = ((ushort)(0));
        stateVariableItem6.ObjectAddrStr = "0.0.0";
        stateVariableItem6.ParamID = ((ushort)(16));
        stateVariableItem6.VDAddr = ((byte)(0));
        this.OutputThreshold4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem6};
        this.OutputThreshold4.TabIndex = 136;
        this.OutputThreshold4.TabStop = false;
        this.OutputThreshold4.ToolTipText = null;
        // 
        // OutputThreshold3
        // 
        this.OutputThreshold3.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold3.Location = new System.Drawing.Point(177, 333);
        minMaxImg29.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg29.Image")));
        minMaxImg29.MaxString = "0";
        minMaxImg29.MinString = "0";
        minMaxImg30.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg30.Image")));
        minMaxImg30.MaxString = "1";
        minMaxImg30.MinString = "1";
        minMaxImg31.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg31.Image")));
        minMaxImg31.MaxString = "2";
        minMaxImg31.MinString = "2";
        minMaxImg32.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg32.Image")));
        minMaxImg32.MaxString = "4";
        minMaxImg32.MinString = "3";
        minMaxImg33.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg33.Image")));
        minMaxImg33.MaxString = "5";
        minMaxImg33.MinString = "5";
        this.OutputThreshold3.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg29,
        minMaxImg30,
        minMaxImg31,
        minMaxImg32,
        minMaxImg33};
        this.OutputThreshold3.Name = "OutputThreshold3";
        this.OutputThreshold3.Size = new System.Drawing.Size(5, 6);
        stateVariableItem7.NodeAddr = ((ushort)(0));
        stateVariableItem7.NubID = ((ushort)(0));
        stateVariableItem7.ObjectAddrStr = "0.0.0";
        stateVariableItem7.ParamID = ((ushort)(15));
        stateVariableItem7.VDAddr = ((byte)(0));
        this.OutputThreshold3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem7};
        this.OutputThreshold3.TabIndex = 135;
        this.OutputThreshold3.TabStop = false;
        this.OutputThreshold3.ToolTipText = null;
        // 
        // OutputThreshold2
        // 
        this.OutputThreshold2.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold2.Location = new System.Drawing.Point(152, 333);
        minMaxImg34.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg34.Image")));
        minMaxImg34.MaxString = "0";
        minMaxImg34.MinString = "0";
        minMaxImg35.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg35.Image")));
        minMaxImg35.MaxString = "1";
        minMaxImg35.MinString = "1";
        minMaxImg36.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg36.Image")));
        minMaxImg36.MaxString = "2";
        minMaxImg36.MinString = "2";
        minMaxImg37.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg37.Image")));
        minMaxImg37.MaxString = "4";
        minMaxImg37.MinString = "3";
        minMaxImg38.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg38.Image")));
        minMaxImg38.MaxString = "5";
        minMaxImg38.MinString = "5";
        this.OutputThreshold2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg34,
        minMaxImg35,
        minMaxImg36,
        minMaxImg37,
        minMaxImg38};
        this.OutputThreshold2.Name = "OutputThreshold2";
        this.OutputThreshold2.Size = new System.Drawing.Size(5, 6);
        stateVariableItem8.NodeAddr = ((ushort)(0));
        stateVariableItem8.NubID = ((ushort)(0));
        stateVariableItem8.ObjectAddrStr = "0.0.0";
        stateVariableItem8.ParamID = ((ushort)(14));
        stateVariableItem8.VDAddr = ((byte)(0));
        this.OutputThreshold2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem8};
        this.OutputThreshold2.TabIndex = 134;
        this.OutputThreshold2.TabStop = false;
        this.OutputThreshold2.ToolTipText = null;
        // 
        // OutputThreshold1
        // 
        this.OutputThreshold1.BackColor = System.Drawing.Color.Black;
        this.OutputThreshold1.Location = new System.Drawing.Point(126, 333);
        minMaxImg39.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg39.Image")));
        minMaxImg39.MaxString = "0";
        minMaxImg39.MinString = "0";
        minMaxImg40.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg40.Image")));
        minMaxImg40.MaxString = "1";
        minMaxImg40.MinString = "1";
        minMaxImg41.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg41.Image")));
        minMaxImg41.MaxString = "2";
        minMaxImg41.MinString = "2";
        minMaxImg42.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg42.Image")));
        minMaxImg42.MaxString = "4";
        minMaxImg42.MinString = "3";
        minMaxImg43.Image = ((System.Drawing.Image)(resources.GetObject("minMaxImg43.Image")));
        minMaxImg43.MaxString = "5";
        minMaxImg43.MinString = "5";
        this.OutputThreshold1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg39,
        minMaxImg40,
        minMaxImg41,
        minMaxImg42,
        minMaxImg43};
        this.OutputThreshold1.Name = "OutputThreshold1";
        this.OutputThreshold1.Size = new System.Drawing.Size(5, 6);
        stateVariableItem9.NodeAddr = ((ushort)(0));
        stateVariableItem9.NubID = ((ushort)(0));
        stateVariableItem9.ObjectAddrStr = "0.0.0";
        stateVariableItem9.ParamID = ((ushort)(13));
        stateVariableItem9.VDAddr = ((byte)(0));
        this.OutputThreshold1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem9};
        this.OutputThreshold1.TabIndex = 133;
        this.OutputThreshold1.TabStop = false;
        this.OutputThreshold1.ToolTipText = null;
        // 
        // Solo8Button
        // 
        this.Solo8Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo8Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo8Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo8Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo8Button.Location = new System.Drawing.Point(299, 505);
        this.Solo8Button.Name = "Solo8Button";
        this.Solo8Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem9.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem9.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem9.BackingImage")));
        stateIndicationItem9.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem9.LabelText = null;
        stateIndicationItem9.ObsoleteStateValue = "0";
        stateIndicationItem9.StateName = "0";
        stateIndicationItem10.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem10.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem10.BackingImage")));
        stateIndicationItem10.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem10.LabelText = null;
        stateIndicationItem10.ObsoleteStateValue = "1";
        stateIndicationItem10.StateName = "1";
        this.Solo8Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem9,
        stateIndicationItem10};
        this.Solo8Button.StateValuesCanMirror = true;
        this.Solo8Button.StateValuesMirrored = true;
        this.Solo8Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo8Button.TabIndex = 169;
        this.Solo8Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo8Button.ToolTipText = null;
        this.Solo8Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo8Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Solo7Button
        // 
        this.Solo7Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo7Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo7Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo7Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo7Button.Location = new System.Drawing.Point(273, 505);
        this.Solo7Button.Name = "Solo7Button";
        this.Solo7Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem11.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem11.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem11.BackingImage")));
        stateIndicationItem11.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem11.LabelText = null;
        stateIndicationItem11.ObsoleteStateValue = "0";
        stateIndicationItem11.StateName = "0";
        stateIndicationItem12.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem12.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem12.BackingImage")));
        stateIndicationItem12.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem12.LabelText = null;
        stateIndicationItem12.ObsoleteStateValue = "1";
        stateIndicationItem12.StateName = "1";
        this.Solo7Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem11,
        stateIndicationItem12};
        this.Solo7Button.StateValuesCanMirror = true;
        this.Solo7Button.StateValuesMirrored = true;
        this.Solo7Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo7Button.TabIndex = 168;
        this.Solo7Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo7Button.ToolTipText = null;
        this.Solo7Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo7Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Solo6Button
        // 
        this.Solo6Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo6Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo6Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo6Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo6Button.Location = new System.Drawing.Point(247, 505);
        this.Solo6Button.Name = "Solo6Button";
        this.Solo6Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem13.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem13.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem13.BackingImage")));
        stateIndicationItem13.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem13.LabelText = null;
        stateIndicationItem13.ObsoleteStateValue = "0";
        stateIndicationItem13.StateName = "0";
        stateIndicationItem14.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem14.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem14.BackingImage")));
        stateIndicationItem14.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem14.LabelText = null;
        stateIndicationItem14.ObsoleteStateValue = "1";
        stateIndicationItem14.StateName = "1";
        this.Solo6Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem13,
        stateIndicationItem14};
        this.Solo6Button.StateValuesCanMirror = true;
        this.Solo6Button.StateValuesMirrored = true;
        this.Solo6Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo6Button.TabIndex = 167;
        this.Solo6Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo6Button.ToolTipText = null;
        this.Solo6Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo6Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Solo5Button
        // 
        this.Solo5Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo5Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo5Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo5Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo5Button.Location = new System.Drawing.Point(222, 505);
        this.Solo5Button.Name = "Solo5Button";
        this.Solo5Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem15.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem15.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem15.BackingImage")));
        stateIndicationItem15.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem15.LabelText = null;
        stateIndicationItem15.ObsoleteStateValue = "0";
        stateIndicationItem15.StateName = "0";
        stateIndicationItem16.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem16.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem16.BackingImage")));
        stateIndicationItem16.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem16.LabelText = null;
        stateIndicationItem16.ObsoleteStateValue = "1";
        stateIndicationItem16.StateName = "1";
        this.Solo5Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem15,
        stateIndicationItem16};
        this.Solo5Button.StateValuesCanMirror = true;
        this.Solo5Button.StateValuesMirrored = true;
        this.Solo5Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo5Button.TabIndex = 166;
        this.Solo5Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo5Button.ToolTipText = null;
        this.Solo5Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo5Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Solo4Button
        // 
        this.Solo4Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo4Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo4Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo4Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo4Button.Location = new System.Drawing.Point(196, 505);
        this.Solo4Button.Name = "Solo4Button";
        this.Solo4Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem17.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem17.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem17.BackingImage")));
        stateIndicationItem17.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem17.LabelText = null;
        stateIndicationItem17.ObsoleteStateValue = "0";
        stateIndicationItem17.StateName = "0";
        stateIndicationItem18.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem18.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem18.BackingImage")));
        stateIndicationItem18.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem18.LabelText = null;
        stateIndicationItem18.ObsoleteStateValue = "1";
        stateIndicationItem18.StateName = "1";
        this.Solo4Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem17,
        stateIndicationItem18};
        this.Solo4Button.StateValuesCanMirror = true;
        this.Solo4Button.StateValuesMirrored = true;
        this.Solo4Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo4Button.TabIndex = 165;
        this.Solo4Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo4Button.ToolTipText = null;
        this.Solo4Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo4Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Solo3Button
        // 
        this.Solo3Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo3Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo3Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo3Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo3Button.Location = new System.Drawing.Point(171, 505);
        this.Solo3Button.Name = "Solo3Button";
        this.Solo3Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem19.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem19.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem19.BackingImage")));
        stateIndicationItem19.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem19.LabelText = null;
        stateIndicationItem19.ObsoleteStateValue = "0";
        stateIndicationItem19.StateName = "0";
        stateIndicationItem20.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem20.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem20.BackingImage")));
        stateIndicationItem20.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem20.LabelText = null;
        stateIndicationItem20.ObsoleteStateValue = "1";
        stateIndicationItem20.StateName = "1";
        this.Solo3Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem19,
        stateIndicationItem20};
        this.Solo3Button.StateValuesCanMirror = true;
        this.Solo3Button.StateValuesMirrored = true;
        this.Solo3Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo3Button.TabIndex = 164;
        this.Solo3Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo3Button.ToolTipText = null;
        this.Solo3Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo3Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Solo2Button
        // 
        this.Solo2Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo2Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo2Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo2Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo2Button.Location = new System.Drawing.Point(145, 505);
        this.Solo2Button.Name = "Solo2Button";
        this.Solo2Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem21.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem21.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem21.BackingImage")));
        stateIndicationItem21.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem21.LabelText = null;
        stateIndicationItem21.ObsoleteStateValue = "0";
        stateIndicationItem21.StateName = "0";
        stateIndicationItem22.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem22.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem22.BackingImage")));
        stateIndicationItem22.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem22.LabelText = null;
        stateIndicationItem22.ObsoleteStateValue = "1";
        stateIndicationItem22.StateName = "1";
        this.Solo2Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem21,
        stateIndicationItem22};
        this.Solo2Button.StateValuesCanMirror = true;
        this.Solo2Button.StateValuesMirrored = true;
        this.Solo2Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo2Button.TabIndex = 163;
        this.Solo2Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo2Button.ToolTipText = null;
        this.Solo2Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo2Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Solo1Button
        // 
        this.Solo1Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Solo1Button.BackColor = System.Drawing.Color.Transparent;
        this.Solo1Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Solo1Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Solo1Button.Location = new System.Drawing.Point(120, 505);
        this.Solo1Button.Name = "Solo1Button";
        this.Solo1Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem23.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem23.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem23.BackingImage")));
        stateIndicationItem23.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem23.LabelText = null;
        stateIndicationItem23.ObsoleteStateValue = "0";
        stateIndicationItem23.StateName = "0";
        stateIndicationItem24.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem24.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem24.BackingImage")));
        stateIndicationItem24.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem24.LabelText = null;
        stateIndicationItem24.ObsoleteStateValue = "1";
        stateIndicationItem24.StateName = "1";
        this.Solo1Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem23,
        stateIndicationItem24};
        this.Solo1Button.StateValuesCanMirror = true;
        this.Solo1Button.StateValuesMirrored = true;
        this.Solo1Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.Solo1Button.TabIndex = 162;
        this.Solo1Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Solo1Button.ToolTipText = null;
        this.Solo1Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseDown);
        this.Solo1Button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Solo_MouseUp);
        // 
        // Mute8Button
        // 
        this.Mute8Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute8Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute8Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute8Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute8Button.Location = new System.Drawing.Point(299, 467);
        this.Mute8Button.Name = "Mute8Button";
        this.Mute8Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem25.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem25.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem25.BackingImage")));
        stateIndicationItem25.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem25.LabelText = null;
        stateIndicationItem25.ObsoleteStateValue = "0";
        stateIndicationItem25.StateName = "0";
        stateIndicationItem26.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem26.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem26.BackingImage")));
        stateIndicationItem26.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem26.LabelText = null;
        stateIndicationItem26.ObsoleteStateValue = "1";
        stateIndicationItem26.StateName = "1";
        this.Mute8Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem25,
        stateIndicationItem26};
        this.Mute8Button.StateValuesCanMirror = true;
        this.Mute8Button.StateValuesMirrored = true;
        stateVariableItem10.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem10.NodeAddr = ((ushort)(0));
        stateVariableItem10.NubID = ((ushort)(0));
        stateVariableItem10.ObjectAddrStr = "0.0.0";
        stateVariableItem10.ParamID = ((ushort)(7));
        stateVariableItem10.VDAddr = ((byte)(0));
        this.Mute8Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem10};
        this.Mute8Button.TabIndex = 161;
        this.Mute8Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute8Button.ToolTipText = null;
        // 
        // Mute7Button
        // 
        this.Mute7Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute7Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute7Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute7Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute7Button.Location = new System.Drawing.Point(273, 467);
        this.Mute7Button.Name = "Mute7Button";
        this.Mute7Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem27.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem27.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem27.BackingImage")));
        stateIndicationItem27.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem27.LabelText = null;
        stateIndicationItem27.ObsoleteStateValue = "0";
        stateIndicationItem27.StateName = "0";
        stateIndicationItem28.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem28.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem28.BackingImage")));
        stateIndicationItem28.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem28.LabelText = null;
        stateIndicationItem28.ObsoleteStateValue = "1";
        stateIndicationItem28.StateName = "1";
        this.Mute7Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem27,
        stateIndicationItem28};
        this.Mute7Button.StateValuesCanMirror = true;
        this.Mute7Button.StateValuesMirrored = true;
        stateVariableItem11.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem11.NodeAddr = ((ushort)(0));
        stateVariableItem11.NubID = ((ushort)(0));
        stateVariableItem11.ObjectAddrStr = "0.0.0";
        stateVariableItem11.ParamID = ((ushort)(6));
        stateVariableItem11.VDAddr = ((byte)(0));
        this.Mute7Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem11};
        this.Mute7Button.TabIndex = 160;
        this.Mute7Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute7Button.ToolTipText = null;
        // 
        // Mute6Button
        // 
        this.Mute6Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute6Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute6Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute6Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute6Button.Location = new System.Drawing.Point(247, 467);
        this.Mute6Button.Name = "Mute6Button";
        this.Mute6Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem29.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem29.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem29.BackingImage")));
        stateIndicationItem29.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem29.LabelText = null;
        stateIndicationItem29.ObsoleteStateValue = "0";
        stateIndicationItem29.StateName = "0";
        stateIndicationItem30.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem30.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem30.BackingImage")));
        stateIndicationItem30.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem30.LabelText = null;
        stateIndicationItem30.ObsoleteStateValue = "1";
        stateIndicationItem30.StateName = "1";
        this.Mute6Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem29,
        stateIndicationItem30};
        this.Mute6Button.StateValuesCanMirror = true;
        this.Mute6Button.StateValuesMirrored = true;
        stateVariableItem12.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem12.NodeAddr = ((ushort)(0));
        stateVariableItem12.NubID = ((ushort)(0));
        stateVariableItem12.ObjectAddrStr = "0.0.0";
        stateVariableItem12.ParamID = ((ushort)(5));
        stateVariableItem12.VDAddr = ((byte)(0));
        this.Mute6Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem12};
        this.Mute6Button.TabIndex = 159;
        this.Mute6Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute6Button.ToolTipText = null;
        // 
        // Mute5Button
        // 
        this.Mute5Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute5Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute5Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute5Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute5Button.Location = new System.Drawing.Point(222, 467);
        this.Mute5Button.Name = "Mute5Button";
        this.Mute5Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem31.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem31.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem31.BackingImage")));
        stateIndicationItem31.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem31.LabelText = null;
        stateIndicationItem31.ObsoleteStateValue = "0";
        stateIndicationItem31.StateName = "0";
        stateIndicationItem32.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem32.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem32.BackingImage")));
        stateIndicationItem32.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem32.LabelText = null;
        stateIndicationItem32.ObsoleteStateValue = "1";
        stateIndicationItem32.StateName = "1";
        this.Mute5Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem31,
        stateIndicationItem32};
        this.Mute5Button.StateValuesCanMirror = true;
        this.Mute5Button.StateValuesMirrored = true;
        stateVariableItem13.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem13.NodeAddr = ((ushort)(0));
        stateVariableItem13.NubID = ((ushort)(0));
        stateVariableItem13.ObjectAddrStr = "0.0.0";
        stateVariableItem13.ParamID = ((ushort)(4));
        stateVariableItem13.VDAddr = ((byte)(0));
        this.Mute5Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem13};
        this.Mute5Button.TabIndex = 158;
        this.Mute5Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute5Button.ToolTipText = null;
        // 
        // Mute4Button
        // 
        this.Mute4Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute4Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute4Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute4Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute4Button.Location = new System.Drawing.Point(196, 467);
        this.Mute4Button.Name = "Mute4Button";
        this.Mute4Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem33.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem33.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem33.BackingImage")));
        stateIndicationItem33.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem33.LabelText = null;
        stateIndicationItem33.ObsoleteStateValue = "0";
        stateIndicationItem33.StateName = "0";
        stateIndicationItem34.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem34.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem34.BackingImage")));
        stateIndicationItem34.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem34.LabelText = null;
        stateIndicationItem34.ObsoleteStateValue = "1";
        stateIndicationItem34.StateName = "1";
        this.Mute4Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem33,
        stateIndicationItem34};
        this.Mute4Button.StateValuesCanMirror = true;
        this.Mute4Button.StateValuesMirrored = true;
        stateVariableItem14.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem14.NodeAddr = ((ushort)(0));
        stateVariableItem14.NubID = ((ushort)(0));
        stateVariableItem14.ObjectAddrStr = "0.0.0";
        stateVariableItem14.ParamID = ((ushort)(3));
        stateVariableItem14.VDAddr = ((byte)(0));
        this.Mute4Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem14};
        this.Mute4Button.TabIndex = 157;
        this.Mute4Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute4Button.ToolTipText = null;
        // 
        // Mute3Button
        // 
        this.Mute3Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute3Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute3Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute3Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute3Button.Location = new System.Drawing.Point(171, 467);
        this.Mute3Button.Name = "Mute3Button";
        this.Mute3Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem35.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem35.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem35.BackingImage")));
        stateIndicationItem35.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem35.LabelText = null;
        stateIndicationItem35.ObsoleteStateValue = "0";
        stateIndicationItem35.StateName = "0";
        stateIndicationItem36.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem36.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem36.BackingImage")));
        stateIndicationItem36.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem36.LabelText = null;
        stateIndicationItem36.ObsoleteStateValue = "1";
        stateIndicationItem36.StateName = "1";
        this.Mute3Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem35,
        stateIndicationItem36};
        this.Mute3Button.StateValuesCanMirror = true;
        this.Mute3Button.StateValuesMirrored = true;
        stateVariableItem15.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem15.NodeAddr = ((ushort)(0));
        stateVariableItem15.NubID = ((ushort)(0));
        stateVariableItem15.ObjectAddrStr = "0.0.0";
        stateVariableItem15.ParamID = ((ushort)(2));
        stateVariableItem15.VDAddr = ((byte)(0));
        this.Mute3Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem15};
        this.Mute3Button.TabIndex = 156;
        this.Mute3Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute3Button.ToolTipText = null;
        // 
        // Mute2Button
        // 
        this.Mute2Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute2Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute2Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute2Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute2Button.Location = new System.Drawing.Point(145, 467);
        this.Mute2Button.Name = "Mute2Button";
        this.Mute2Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem37.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem37.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem37.BackingImage")));
        stateIndicationItem37.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem37.LabelText = null;
        stateIndicationItem37.ObsoleteStateValue = "0";
        stateIndicationItem37.StateName = "0";
        stateIndicationItem38.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem38.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem38.BackingImage")));
        stateIndicationItem38.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem38.LabelText = null;
        stateIndicationItem38.ObsoleteStateValue = "1";
        stateIndicationItem38.StateName = "1";
        this.Mute2Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem37,
        stateIndicationItem38};
        this.Mute2Button.StateValuesCanMirror = true;
        this.Mute2Button.StateValuesMirrored = true;
        stateVariableItem16.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem16.NodeAddr = ((ushort)(0));
        stateVariableItem16.NubID = ((ushort)(0));
        stateVariableItem16.ObjectAddrStr = "0.0.0";
        stateVariableItem16.ParamID = ((ushort)(1));
        stateVariableItem16.VDAddr = ((byte)(0));
        this.Mute2Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem16};
        this.Mute2Button.TabIndex = 155;
        this.Mute2Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute2Button.ToolTipText = null;
        // 
        // Mute1Button
        // 
        this.Mute1Button.Action = TELTANEX.VALRIBEX.Controls.ClickAction.Momentary;
        this.Mute1Button.BackColor = System.Drawing.Color.Transparent;
        this.Mute1Button.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Mute1Button.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Mute1Button.Location = new System.Drawing.Point(120, 467);
        this.Mute1Button.Name = "Mute1Button";
        this.Mute1Button.Size = new System.Drawing.Size(16, 26);
        stateIndicationItem39.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem39.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem39.BackingImage")));
        stateIndicationItem39.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem39.LabelText = null;
        stateIndicationItem39.ObsoleteStateValue = "0";
        stateIndicationItem39.StateName = "0";
        stateIndicationItem40.BackingColor = System.Drawing.Color.Transparent;
        stateIndicationItem40.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem40.BackingImage")));
        stateIndicationItem40.LabelColor = System.Drawing.Color.Black;
        stateIndicationItem40.LabelText = null;
        stateIndicationItem40.ObsoleteStateValue = "1";
        stateIndicationItem40.StateName = "1";
        this.Mute1Button.StateIndicationItems = new TELTANEX.VALRIBEX.Controls.StateIndicationItem[] {
        stateIndicationItem39,
        stateIndicationItem40};
        this.Mute1Button.StateValuesCanMirror = true;
        this.Mute1Button.StateValuesMirrored = true;
        stateVariableItem17.Adjunct = new string[] {
        "0",
        "1"};
        stateVariableItem17.NodeAddr = ((ushort)(0));
        stateVariableItem17.NubID = ((ushort)(0));
        stateVariableItem17.ObjectAddrStr = "0.0.0";
        stateVariableItem17.ParamID = ((ushort)(0));
        stateVariableItem17.VDAddr = ((byte)(0));
        this.Mute1Button.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem17};
        this.Mute1Button.TabIndex = 154;
        this.Mute1Button.TextOffset = new System.Drawing.Point(-4, 6);
        this.Mute1Button.ToolTipText = null;
        // 
        // StoreButton
        // 
        this.StoreButton.Action = TELTANEX.VALRIBEX.Controls.OnOffAction.Pulse;
        this.StoreButton.BackColor = System.Drawing.Color.Transparent;
        this.StoreButton.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Interval500;
        this.StoreButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.StoreButton.EnableFlashing = false;
        this.StoreButton.FlashInPhase = true;
        stateIndicationItem41.BackingColor = System.Drawing.Color.Black;
        stateIndicationItem41.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem41.BackingImage")));
        stateIndicationItem41.LabelColor = System.Drawing.Color.White;
        stateIndicationItem41.LabelText = null;
        stateIndicationItem41.ObsoleteStateValue = "1";
        stateIndicationItem41.StateName = "Flash Off";
        this.StoreButton.FlashOffStateIndicationItem = stateIndicationItem41;
        stateIndicationItem42.BackingColor = System.Drawing.Color.Red;
        stateIndicationItem42.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem42.BackingImage")));
        stateIndicationItem42.LabelColor = System.Drawing.Color.White;
        stateIndicationItem42.LabelText = null;
        stateIndicationItem42.ObsoleteStateValue = "1";
        stateIndicationItem42.StateName = "Flash On";
        this.StoreButton.FlashOnStateIndicationItem = stateIndicationItem42;
        this.StoreButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.StoreButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.StoreButton.Location = new System.Drawing.Point(537, 23);
        this.StoreButton.Name = "StoreButton";
        stateIndicationItem43.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem43.BackingImage")));
        stateIndicationItem43.LabelColor = System.Drawing.Color.White;
        stateIndicationItem43.LabelText = null;
        stateIndicationItem43.ObsoleteStateValue = "1";
        stateIndicationItem43.StateName = "Off";
        this.StoreButton.OffStateIndicationItem = stateIndicationItem43;
        stateIndicationItem44.BackingColor = System.Drawing.Color.Red;
        stateIndicationItem44.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem44.BackingImage")));
        stateIndicationItem44.LabelColor = System.Drawing.Color.White;
        stateIndicationItem44.LabelText = null;
        stateIndicationItem44.ObsoleteStateValue = "1";
        stateIndicationItem44.StateName = "On";
        this.StoreButton.OnStateIndicationItem = stateIndicationItem44;
        this.StoreButton.Size = new System.Drawing.Size(22, 9);
        this.StoreButton.StateButtonIndicationItem = stateIndicationItem44;
        this.StoreButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.StoreButton.TabIndex = 119;
        this.StoreButton.TextOffset = new System.Drawing.Point(11, 4);
        this.StoreButton.TimerInterval = 0;
        this.StoreButton.ToolTipText = null;
        this.StoreButton.Click += new System.EventHandler(this.StoreButton_Click);
        // 
        // LoadButton
        // 
        this.LoadButton.Action = TELTANEX.VALRIBEX.Controls.OnOffAction.Pulse;
        this.LoadButton.BackColor = System.Drawing.Color.Transparent;
        this.LoadButton.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Interval500;
        this.LoadButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.LoadButton.EnableFlashing = false;
        this.LoadButton.FlashInPhase = true;
        stateIndicationItem45.BackingColor = System.Drawing.Color.Black;
        stateIndicationItem45.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem45.BackingImage")));
        stateIndicationItem45.LabelColor = System.Drawing.Color.White;
        stateIndicationItem45.LabelText = null;
        stateIndicationItem45.ObsoleteStateValue = "1";
        stateIndicationItem45.StateName = "Flash Off";
        this.LoadButton.FlashOffStateIndicationItem = stateIndicationItem45;
        stateIndicationItem46.BackingColor = System.Drawing.Color.Red;
        stateIndicationItem46.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem46.BackingImage")));
        stateIndicationItem46.LabelColor = System.Drawing.Color.White;
        stateIndicationItem46.LabelText = null;
        stateIndicationItem46.ObsoleteStateValue = "1";
        stateIndicationItem46.StateName = "Flash On";
        this.LoadButton.FlashOnStateIndicationItem = stateIndicationItem46;
        this.LoadButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.LoadButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.LoadButton.Location = new System.Drawing.Point(465, 23);
        this.LoadButton.Name = "LoadButton";
        stateIndicationItem47.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem47.BackingImage")));
        stateIndicationItem47.LabelColor = System.Drawing.Color.White;
        stateIndicationItem47.LabelText = null;
        stateIndicationItem47.ObsoleteStateValue = "1";
        stateIndicationItem47.StateName = "Off";
        this.LoadButton.OffStateIndicationItem = stateIndicationItem47;
        stateIndicationItem48.BackingColor = System.Drawing.Color.Red;
        stateIndicationItem48.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem48.BackingImage")));
        stateIndicationItem48.LabelColor = System.Drawing.Color.White;
        stateIndicationItem48.LabelText = null;
        stateIndicationItem48.ObsoleteStateValue = "1";
        stateIndicationItem48.StateName = "On";
        this.LoadButton.OnStateIndicationItem = stateIndicationItem48;
        this.LoadButton.Size = new System.Drawing.Size(22, 9);
        this.LoadButton.StateButtonIndicationItem = stateIndicationItem48;
        this.LoadButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
        this.LoadButton.TabIndex = 118;
        this.LoadButton.TextOffset = new System.Drawing.Point(11, 4);
        this.LoadButton.TimerInterval = 0;
        this.LoadButton.ToolTipText = null;
        this.LoadButton.Click += new System.EventHandler(this.LoadButton_Click);
        // 
        // InputMeter1
        // 
        this.InputMeter1.BackColor = System.Drawing.Color.Black;
        this.InputMeter1.ColorStyle = GradientColorStyle.Static;
        this.InputMeter1.FillStyle = GradientFillStyle.FillFromMin;
        this.InputMeter1.ForeColor = System.Drawing.Color.White;
        this.InputMeter1.Location = new System.Drawing.Point(21, 344);
        this.InputMeter1.MaxValue = 0;
        this.InputMeter1.Min = -48;
        this.InputMeter1.MinValue = 0;
        this.InputMeter1.Name = "InputMeter1";
        this.InputMeter1.PeakDecayRate = 100;
        this.InputMeter1.PeakStyle = PeakDrawStyle.Decay;
        this.InputMeter1.PeakWidth = 2;
        this.InputMeter1.ShowTicks = false;
        this.InputMeter1.Size = new System.Drawing.Size(6, 87);
        stateVariableItem18.NodeAddr = ((ushort)(0));
        stateVariableItem18.NubID = ((ushort)(0));
        stateVariableItem18.ObjectAddrStr = "0.0.0";
        stateVariableItem18.ParamID = ((ushort)(0));
        stateVariableItem18.VDAddr = ((byte)(0));
        this.InputMeter1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem18};
        this.InputMeter1.TabIndex = 141;
        this.InputMeter1.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.InputMeter1.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.InputMeter1.TickSpacing = 1F;
        this.InputMeter1.ToolTipText = null;
        this.InputMeter1.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.InputMeter1.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.InputMeter1.Value = 0;
        this.InputMeter1.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // InputMeter2
        // 
        this.InputMeter2.BackColor = System.Drawing.Color.Black;
        this.InputMeter2.ColorStyle = GradientColorStyle.Static;
        this.InputMeter2.FillStyle = GradientFillStyle.FillFromMin;
        this.InputMeter2.ForeColor = System.Drawing.Color.White;
        this.InputMeter2.Location = new System.Drawing.Point(43, 344);
        this.InputMeter2.MaxValue = 0;
        this.InputMeter2.Min = -48;
        this.InputMeter2.MinValue = 0;
        this.InputMeter2.Name = "InputMeter2";
        this.InputMeter2.PeakDecayRate = 100;
        this.InputMeter2.PeakStyle = PeakDrawStyle.Decay;
        this.InputMeter2.PeakWidth = 2;
        this.InputMeter2.ShowTicks = false;
        this.InputMeter2.Size = new System.Drawing.Size(6, 87);
        stateVariableItem19.NodeAddr = ((ushort)(0));
        stateVariableItem19.NubID = ((ushort)(0));
        stateVariableItem19.ObjectAddrStr = "0.0.0";
        stateVariableItem19.ParamID = ((ushort)(1));
        stateVariableItem19.VDAddr = ((byte)(0));
        this.InputMeter2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem19};
        this.InputMeter2.TabIndex = 142;
        this.InputMeter2.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.InputMeter2.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.InputMeter2.TickSpacing = 1F;
        this.InputMeter2.ToolTipText = null;
        this.InputMeter2.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.InputMeter2.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.InputMeter2.Value = 0;
        this.InputMeter2.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // InputMeter3
        // 
        this.InputMeter3.BackColor = System.Drawing.Color.Black;
        this.InputMeter3.ColorStyle = GradientColorStyle.Static;
        this.InputMeter3.FillStyle = GradientFillStyle.FillFromMin;
        this.InputMeter3.ForeColor = System.Drawing.Color.White;
        this.InputMeter3.Location = new System.Drawing.Point(65, 344);
        this.InputMeter3.MaxValue = 0;
        this.InputMeter3.Min = -48;
        this.InputMeter3.MinValue = 0;
        this.InputMeter3.Name = "InputMeter3";
        this.InputMeter3.PeakDecayRate = 100;
        this.InputMeter3.PeakStyle = PeakDrawStyle.Decay;
        this.InputMeter3.PeakWidth = 2;
        this.InputMeter3.ShowTicks = false;
        this.InputMeter3.Size = new System.Drawing.Size(6, 87);
        stateVariableItem20.NodeAddr = ((ushort)(0));
        stateVariableItem20.NubID = ((ushort)(0));
        stateVariableItem20.ObjectAddrStr = "0.0.0";
        stateVariableItem20.ParamID = ((ushort)(2));
        stateVariableItem20.VDAddr = ((byte)(0));
        this.InputMeter3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem20};
        this.InputMeter3.TabIndex = 143;
        this.InputMeter3.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.InputMeter3.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.InputMeter3.TickSpacing = 1F;
        this.InputMeter3.ToolTipText = null;
        this.InputMeter3.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.InputMeter3.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.InputMeter3.Value = 0;
        this.InputMeter3.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // InputMeter4
        // 
        this.InputMeter4.BackColor = System.Drawing.Color.Black;
        this.InputMeter4.ColorStyle = GradientColorStyle.Static;
        this.InputMeter4.FillStyle = GradientFillStyle.FillFromMin;
        this.InputMeter4.ForeColor = System.Drawing.Color.White;
        this.InputMeter4.Location = new System.Drawing.Point(87, 344);
        this.InputMeter4.MaxValue = 0;
        this.InputMeter4.Min = -48;
        this.InputMeter4.MinValue = 0;
        this.InputMeter4.Name = "InputMeter4";
        this.InputMeter4.PeakDecayRate = 100;
        this.InputMeter4.PeakStyle = PeakDrawStyle.Decay;
        this.InputMeter4.PeakWidth = 2;
        this.InputMeter4.ShowTicks = false;
        this.InputMeter4.Size = new System.Drawing.Size(6, 87);
        stateVariableItem21.NodeAddr = ((ushort)(0));
        stateVariableItem21.NubID = ((ushort)(0));
        stateVariableItem21.ObjectAddrStr = "0.0.0";
        stateVariableItem21.ParamID = ((ushort)(3));
        stateVariableItem21.VDAddr = ((byte)(0));
        this.InputMeter4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem21};
        this.InputMeter4.TabIndex = 144;
        this.InputMeter4.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.InputMeter4.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.InputMeter4.TickSpacing = 1F;
        this.InputMeter4.ToolTipText = null;
        this.InputMeter4.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.InputMeter4.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.InputMeter4.Value = 0;
        this.InputMeter4.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter1
        // 
        this.OutputMeter1.BackColor = System.Drawing.Color.Black;
        this.OutputMeter1.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter1.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter1.ForeColor = System.Drawing.Color.White;
        this.OutputMeter1.Location = new System.Drawing.Point(126, 344);
        this.OutputMeter1.MaxValue = 0;
        this.OutputMeter1.Min = -48;
        this.OutputMeter1.MinValue = 0;
        this.OutputMeter1.Name = "OutputMeter1";
        this.OutputMeter1.PeakDecayRate = 100;
        this.OutputMeter1.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter1.PeakWidth = 2;
        this.OutputMeter1.ShowTicks = false;
        this.OutputMeter1.Size = new System.Drawing.Size(6, 87);
        stateVariableItem22.NodeAddr = ((ushort)(0));
        stateVariableItem22.NubID = ((ushort)(0));
        stateVariableItem22.ObjectAddrStr = "0.0.0";
        stateVariableItem22.ParamID = ((ushort)(4));
        stateVariableItem22.VDAddr = ((byte)(0));
        this.OutputMeter1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem22};
        this.OutputMeter1.TabIndex = 145;
        this.OutputMeter1.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter1.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter1.TickSpacing = 1F;
        this.OutputMeter1.ToolTipText = null;
        this.OutputMeter1.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter1.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter1.Value = 0;
        this.OutputMeter1.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter2
        // 
        this.OutputMeter2.BackColor = System.Drawing.Color.Black;
        this.OutputMeter2.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter2.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter2.ForeColor = System.Drawing.Color.White;
        this.OutputMeter2.Location = new System.Drawing.Point(151, 344);
        this.OutputMeter2.MaxValue = 0;
        this.OutputMeter2.Min = -48;
        this.OutputMeter2.MinValue = 0;
        this.OutputMeter2.Name = "OutputMeter2";
        this.OutputMeter2.PeakDecayRate = 100;
        this.OutputMeter2.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter2.PeakWidth = 2;
        this.OutputMeter2.ShowTicks = false;
        this.OutputMeter2.Size = new System.Drawing.Size(6, 87);
        stateVariableItem23.NodeAddr = ((ushort)(0));
        stateVariableItem23.NubID = ((ushort)(0));
        stateVariableItem23.ObjectAddrStr = "0.0.0";
        stateVariableItem23.ParamID = ((ushort)(5));
        stateVariableItem23.VDAddr = ((byte)(0));
        this.OutputMeter2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem23};
        this.OutputMeter2.TabIndex = 146;
        this.OutputMeter2.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter2.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter2.TickSpacing = 1F;
        this.OutputMeter2.ToolTipText = null;
        this.OutputMeter2.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter2.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter2.Value = 0;
        this.OutputMeter2.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter3
        // 
        this.OutputMeter3.BackColor = System.Drawing.Color.Black;
        this.OutputMeter3.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter3.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter3.ForeColor = System.Drawing.Color.White;
        this.OutputMeter3.Location = new System.Drawing.Point(177, 344);
        this.OutputMeter3.MaxValue = 0;
        this.OutputMeter3.Min = -48;
        this.OutputMeter3.MinValue = 0;
        this.OutputMeter3.Name = "OutputMeter3";
        this.OutputMeter3.PeakDecayRate = 100;
        this.OutputMeter3.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter3.PeakWidth = 2;
        this.OutputMeter3.ShowTicks = false;
        this.OutputMeter3.Size = new System.Drawing.Size(6, 87);
        stateVariableItem24.NodeAddr = ((ushort)(0));
        stateVariableItem24.NubID = ((ushort)(0));
        stateVariableItem24.ObjectAddrStr = "0.0.0";
        stateVariableItem24.ParamID = ((ushort)(6));
        stateVariableItem24.VDAddr = ((byte)(0));
        this.OutputMeter3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem24};
        this.OutputMeter3.TabIndex = 147;
        this.OutputMeter3.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter3.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter3.TickSpacing = 1F;
        this.OutputMeter3.ToolTipText = null;
        this.OutputMeter3.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter3.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter3.Value = 0;
        this.OutputMeter3.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter4
        // 
        this.OutputMeter4.BackColor = System.Drawing.Color.Black;
        this.OutputMeter4.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter4.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter4.ForeColor = System.Drawing.Color.White;
        this.OutputMeter4.Location = new System.Drawing.Point(202, 344);
        this.OutputMeter4.MaxValue = 0;
        this.OutputMeter4.Min = -48;
        this.OutputMeter4.MinValue = 0;
        this.OutputMeter4.Name = "OutputMeter4";
        this.OutputMeter4.PeakDecayRate = 100;
        this.OutputMeter4.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter4.PeakWidth = 2;
        this.OutputMeter4.ShowTicks = false;
        this.OutputMeter4.Size = new System.Drawing.Size(6, 87);
        stateVariableItem25.NodeAddr = ((ushort)(0));
        stateVariableItem25.NubID = ((ushort)(0));
        stateVariableItem25.ObjectAddrStr = "0.0.0";
        stateVariableItem25.ParamID = ((ushort)(7));
        stateVariableItem25.VDAddr = ((byte)(0));
        this.OutputMeter4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem25};
        this.OutputMeter4.TabIndex = 148;
        this.OutputMeter4.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter4.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter4.TickSpacing = 1F;
        this.OutputMeter4.ToolTipText = null;
        this.OutputMeter4.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter4.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter4.Value = 0;
        this.OutputMeter4.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter5
        // 
        this.OutputMeter5.BackColor = System.Drawing.Color.Black;
        this.OutputMeter5.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter5.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter5.ForeColor = System.Drawing.Color.White;
        this.OutputMeter5.Location = new System.Drawing.Point(228, 344);
        this.OutputMeter5.MaxValue = 0;
        this.OutputMeter5.Min = -48;
        this.OutputMeter5.MinValue = 0;
        this.OutputMeter5.Name = "OutputMeter5";
        this.OutputMeter5.PeakDecayRate = 100;
        this.OutputMeter5.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter5.PeakWidth = 2;
        this.OutputMeter5.ShowTicks = false;
        this.OutputMeter5.Size = new System.Drawing.Size(6, 87);
        stateVariableItem26.NodeAddr = ((ushort)(0));
        stateVariableItem26.NubID = ((ushort)(0));
        stateVariableItem26.ObjectAddrStr = "0.0.0";
        stateVariableItem26.ParamID = ((ushort)(8));
        stateVariableItem26.VDAddr = ((byte)(0));
        this.OutputMeter5.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem26};
        this.OutputMeter5.TabIndex = 149;
        this.OutputMeter5.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter5.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter5.TickSpacing = 1F;
        this.OutputMeter5.ToolTipText = null;
        this.OutputMeter5.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter5.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter5.Value = 0;
        this.OutputMeter5.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter6
        // 
        this.OutputMeter6.BackColor = System.Drawing.Color.Black;
        this.OutputMeter6.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter6.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter6.ForeColor = System.Drawing.Color.White;
        this.OutputMeter6.Location = new System.Drawing.Point(254, 344);
        this.OutputMeter6.MaxValue = 0;
        this.OutputMeter6.Min = -48;
        this.OutputMeter6.MinValue = 0;
        this.OutputMeter6.Name = "OutputMeter6";
        this.OutputMeter6.PeakDecayRate = 100;
        this.OutputMeter6.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter6.PeakWidth = 2;
        this.OutputMeter6.ShowTicks = false;
        this.OutputMeter6.Size = new System.Drawing.Size(6, 87);
        stateVariableItem27.NodeAddr = ((ushort)(0));
        stateVariableItem27.NubID = ((ushort)(0));
        stateVariableItem27.ObjectAddrStr = "0.0.0";
        stateVariableItem27.ParamID = ((ushort)(9));
        stateVariableItem27.VDAddr = ((byte)(0));
        this.OutputMeter6.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem27};
        this.OutputMeter6.TabIndex = 150;
        this.OutputMeter6.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter6.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter6.TickSpacing = 1F;
        this.OutputMeter6.ToolTipText = null;
        this.OutputMeter6.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter6.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter6.Value = 0;
        this.OutputMeter6.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter7
        // 
        this.OutputMeter7.BackColor = System.Drawing.Color.Black;
        this.OutputMeter7.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter7.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter7.ForeColor = System.Drawing.Color.White;
        this.OutputMeter7.Location = new System.Drawing.Point(280, 344);
        this.OutputMeter7.MaxValue = 0;
        this.OutputMeter7.Min = -48;
        this.OutputMeter7.MinValue = 0;
        this.OutputMeter7.Name = "OutputMeter7";
        this.OutputMeter7.PeakDecayRate = 100;
        this.OutputMeter7.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter7.PeakWidth = 2;
        this.OutputMeter7.ShowTicks = false;
        this.OutputMeter7.Size = new System.Drawing.Size(6, 87);
        stateVariableItem28.NodeAddr = ((ushort)(0));
        stateVariableItem28.NubID = ((ushort)(0));
        stateVariableItem28.ObjectAddrStr = "0.0.0";
        stateVariableItem28.ParamID = ((ushort)(10));
        stateVariableItem28.VDAddr = ((byte)(0));
        this.OutputMeter7.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem28};
        this.OutputMeter7.TabIndex = 151;
        this.OutputMeter7.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter7.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter7.TickSpacing = 1F;
        this.OutputMeter7.ToolTipText = null;
        this.OutputMeter7.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter7.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter7.Value = 0;
        this.OutputMeter7.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // OutputMeter8
        // 
        this.OutputMeter8.BackColor = System.Drawing.Color.Black;
        this.OutputMeter8.ColorStyle = GradientColorStyle.Static;
        this.OutputMeter8.FillStyle = GradientFillStyle.FillFromMin;
        this.OutputMeter8.ForeColor = System.Drawing.Color.White;
        this.OutputMeter8.Location = new System.Drawing.Point(305, 344);
        this.OutputMeter8.MaxValue = 0;
        this.OutputMeter8.Min = -48;
        this.OutputMeter8.MinValue = 0;
        this.OutputMeter8.Name = "OutputMeter8";
        this.OutputMeter8.PeakDecayRate = 100;
        this.OutputMeter8.PeakStyle = PeakDrawStyle.Decay;
        this.OutputMeter8.PeakWidth = 2;
        this.OutputMeter8.ShowTicks = false;
        this.OutputMeter8.Size = new System.Drawing.Size(6, 87);
        stateVariableItem29.NodeAddr = ((ushort)(0));
        stateVariableItem29.NubID = ((ushort)(0));
        stateVariableItem29.ObjectAddrStr = "0.0.0";
        stateVariableItem29.ParamID = ((ushort)(11));
        stateVariableItem29.VDAddr = ((byte)(0));
        this.OutputMeter8.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[] {
        stateVariableItem29};
        this.OutputMeter8.TabIndex = 152;
        this.OutputMeter8.TickFont = new System.Drawing.Font("Arial Narrow", 6F);
        this.OutputMeter8.TickLabels = new string[] {
        "-36",
        "-24",
        "-12",
        "-6"};
        this.OutputMeter8.TickSpacing = 1F;
        this.OutputMeter8.ToolTipText = null;
        this.OutputMeter8.TransitionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red};
        this.OutputMeter8.TransitionValues = new string[] {
        "-24",
        "-6",
        "0"};
        this.OutputMeter8.Value = 0;
        this.OutputMeter8.ValueWeights = new string[] {
        "1",
        "-36",
        "1",
        "-24",
        "1",
        "-18",
        "1",
        "-12",
        "1",
        "-6",
        "1",
        "-3",
        "1"};
        // 
        // EmptyLabel
        // 
        this.EmptyLabel.BackColor = System.Drawing.Color.Transparent;
        this.EmptyLabel.Font = new System.Drawing.Font("Arial", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.EmptyLabel.Location = new System.Drawing.Point(440, 157);
        this.EmptyLabel.Name = "EmptyLabel";
        this.EmptyLabel.Size = new System.Drawing.Size(231, 75);
        this.EmptyLabel.TabIndex = 171;
        this.EmptyLabel.Text = "Empty";
        this.EmptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.EmptyLabel.Visible = false;
        // 
        // RTAIcon
        // 
        this.RTAIcon.BackColor = System.Drawing.Color.Transparent;
        imageContainer1.Image = ((System.Drawing.Image)(resources.GetObject("imageContainer1.Image")));
        this.RTAIcon.BackImages.Add(imageContainer1);
        this.RTAIcon.FocusCausesSelection = true;
        this.RTAIcon.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.RTAIcon.IconHeight = 1;
        this.RTAIcon.IconImageOffset = 50;
        imageContainer2.Image = ((System.Drawing.Image)(resources.GetObject("imageContainer2.Image")));
        this.RTAIcon.IconImages.Add(imageContainer2);
        this.RTAIcon.IconIndex = 0;
        this.RTAIcon.IsPressable = false;
        this.RTAIcon.Location = new System.Drawing.Point(335, 473);
        this.RTAIcon.Name = "RTAIcon";
        this.RTAIcon.Object = null;
        this.RTAIcon.Preview = false;
        this.RTAIcon.Selected = false;
        this.RTAIcon.SelectionColor = System.Drawing.Color.White;
        this.RTAIcon.Size = new System.Drawing.Size(36, 36);
        this.RTAIcon.TabIndex = 170;
        this.RTAIcon.ToolTipText = null;
        this.RTAIcon.DoubleClick += new System.EventHandler(this.Icons_DoubleClick);
        // 
        // Output8Label
        // 
        this.Output8Label.BackColor = System.Drawing.Color.Transparent;
        this.Output8Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output8Label.ForeColor = System.Drawing.Color.Black;
        this.Output8Label.Location = new System.Drawing.Point(731, 446);
        this.Output8Label.Name = "Output8Label";
        this.Output8Label.Size = new System.Drawing.Size(71, 38);
        this.Output8Label.TabIndex = 132;
        this.Output8Label.Text = "Output 8";
        this.Output8Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Output7Label
        // 
        this.Output7Label.BackColor = System.Drawing.Color.Transparent;
        this.Output7Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output7Label.ForeColor = System.Drawing.Color.Black;
        this.Output7Label.Location = new System.Drawing.Point(731, 396);
        this.Output7Label.Name = "Output7Label";
        this.Output7Label.Size = new System.Drawing.Size(71, 38);
        this.Output7Label.TabIndex = 131;
        this.Output7Label.Text = "Output 7";
        this.Output7Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Output6Label
        // 
        this.Output6Label.BackColor = System.Drawing.Color.Transparent;
        this.Output6Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output6Label.ForeColor = System.Drawing.Color.Black;
        this.Output6Label.Location = new System.Drawing.Point(731, 346);
        this.Output6Label.Name = "Output6Label";
        this.Output6Label.Size = new System.Drawing.Size(71, 38);
        this.Output6Label.TabIndex = 130;
        this.Output6Label.Text = "Output 6";
        this.Output6Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Output5Label
        // 
        this.Output5Label.BackColor = System.Drawing.Color.Transparent;
        this.Output5Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output5Label.ForeColor = System.Drawing.Color.Black;
        this.Output5Label.Location = new System.Drawing.Point(731, 296);
        this.Output5Label.Name = "Output5Label";
        this.Output5Label.Size = new System.Drawing.Size(71, 38);
        this.Output5Label.TabIndex = 129;
        this.Output5Label.Text = "Output 5";
        this.Output5Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Output4Label
        // 
        this.Output4Label.BackColor = System.Drawing.Color.Transparent;
        this.Output4Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output4Label.ForeColor = System.Drawing.Color.Black;
        this.Output4Label.Location = new System.Drawing.Point(731, 246);
        this.Output4Label.Name = "Output4Label";
        this.Output4Label.Size = new System.Drawing.Size(71, 38);
        this.Output4Label.TabIndex = 128;
        this.Output4Label.Text = "Output 4";
        this.Output4Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Output3Label
        // 
        this.Output3Label.BackColor = System.Drawing.Color.Transparent;
        this.Output3Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output3Label.ForeColor = System.Drawing.Color.Black;
        this.Output3Label.Location = new System.Drawing.Point(731, 196);
        this.Output3Label.Name = "Output3Label";
        this.Output3Label.Size = new System.Drawing.Size(71, 38);
        this.Output3Label.TabIndex = 127;
        this.Output3Label.Text = "Output 3";
        this.Output3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Output2Label
        // 
        this.Output2Label.BackColor = System.Drawing.Color.Transparent;
        this.Output2Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output2Label.ForeColor = System.Drawing.Color.Black;
        this.Output2Label.Location = new System.Drawing.Point(731, 146);
        this.Output2Label.Name = "Output2Label";
        this.Output2Label.Size = new System.Drawing.Size(71, 38);
        this.Output2Label.TabIndex = 126;
        this.Output2Label.Text = "Output 2";
        this.Output2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Output1Label
        // 
        this.Output1Label.BackColor = System.Drawing.Color.Transparent;
        this.Output1Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Output1Label.ForeColor = System.Drawing.Color.Black;
        this.Output1Label.Location = new System.Drawing.Point(731, 96);
        this.Output1Label.Name = "Output1Label";
        this.Output1Label.Size = new System.Drawing.Size(71, 38);
        this.Output1Label.TabIndex = 125;
        this.Output1Label.Text = "Output 1";
        this.Output1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Input4Label
        // 
        this.Input4Label.BackColor = System.Drawing.Color.Transparent;
        this.Input4Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Input4Label.ForeColor = System.Drawing.Color.Black;
        this.Input4Label.Location = new System.Drawing.Point(10, 246);
        this.Input4Label.Name = "Input4Label";
        this.Input4Label.Size = new System.Drawing.Size(72, 38);
        this.Input4Label.TabIndex = 124;
        this.Input4Label.Text = "Input 4";
        this.Input4Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // Input3Label
        // 
        this.Input3Label.BackColor = System.Drawing.Color.Transparent;
        this.Input3Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Input3Label.ForeColor = System.Drawing.Color.Black;
        this.Input3Label.Location = new System.Drawing.Point(10, 196);
        this.Input3Label.Name = "Input3Label";
        this.Input3Label.Size = new System.Drawing.Size(72, 38);
        this.Input3Label.TabIndex = 123;
        this.Input3Label.Text = "Input 3";
        this.Input3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // Input2Label
        // 
        this.Input2Label.BackColor = System.Drawing.Color.Transparent;
        this.Input2Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Input2Label.ForeColor = System.Drawing.Color.Black;
        this.Input2Label.Location = new System.Drawing.Point(10, 146);
        this.Input2Label.Name = "Input2Label";
        this.Input2Label.Size = new System.Drawing.Size(72, 38);
        this.Input2Label.TabIndex = 122;
        this.Input2Label.Text = "Input 2";
        this.Input2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // Input1Label
        // 
        this.Input1Label.BackColor = System.Drawing.Color.Transparent;
        this.Input1Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Input1Label.ForeColor = System.Drawing.Color.Black;
        this.Input1Label.Location = new System.Drawing.Point(10, 96);
        this.Input1Label.Name = "Input1Label";
        this.Input1Label.Size = new System.Drawing.Size(72, 38);
        this.Input1Label.TabIndex = 121;
        this.Input1Label.Text = "Input 1";
        this.Input1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ProductMenu
        // 
        this.ProductMenu.Dock = System.Windows.Forms.DockStyle.None;
        this.ProductMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fileToolStripMenuItem,
        this.editToolStripMenuItem,
        this.toolsToolStripMenuItem,
        this.helpToolStripMenuItem,
        this.debugToolStripMenuItem});
        this.ProductMenu.Location = new System.Drawing.Point(0, 0);
        this.ProductMenu.Name = "ProductMenu";
        this.ProductMenu.Size = new System.Drawing.Size(811, 24);
        this.ProductMenu.TabIndex = 0;
        this.ProductMenu.Text = "menuStrip1";
        // 
        // fileToolStripMenuItem
        // 
        this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.openToolStripMenuItem,
        this.saveToolStripMenuItem,
        this.toolStripMenuItem1,
        this.printParameterValuesToolStripMenuItem,
        this.toolStripMenuItem2,
        this.closeToolStripMenuItem});
        this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
        this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
        this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
        this.fileToolStripMenuItem.Text = "&File";
        // 
        // openToolStripMenuItem
        // 
        this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.deviceFileToolStripMenuItem,
        this.presetFileToolStripMenuItem});
        this.openToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
        this.openToolStripMenuItem.Name = "openToolStripMenuItem";
        this.openToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.openToolStripMenuItem.Text = "&Open";
        // 
        // deviceFileToolStripMenuItem
        // 
        this.deviceFileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.deviceFileToolStripMenuItem.Name = "deviceFileToolStripMenuItem";
        this.deviceFileToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        this.deviceFileToolStripMenuItem.Text = "&Device File...";
        this.deviceFileToolStripMenuItem.Click += new System.EventHandler(this.OpenDeviceFileMenu_Click);
        // 
        // presetFileToolStripMenuItem
        // 
        this.presetFileToolStripMenuItem.Name = "presetFileToolStripMenuItem";
        this.presetFileToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
        this.presetFileToolStripMenuItem.Text = "&Preset File...";
        this.presetFileToolStripMenuItem.Click += new System.EventHandler(this.OpenPresetFileMenu_Click);
        // 
        // saveToolStripMenuItem
        // 
        this.saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.deviceFileToolStripMenuItem1,
        this.presetFileToolStripMenuItem1});
        this.saveToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
        this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
        this.saveToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.saveToolStripMenuItem.Text = "&Save";
        // 
        // deviceFileToolStripMenuItem1
        // 
        this.deviceFileToolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.deviceFileToolStripMenuItem1.Name = "deviceFileToolStripMenuItem1";
        this.deviceFileToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
        this.deviceFileToolStripMenuItem1.Text = "&Device File";
        this.deviceFileToolStripMenuItem1.Click += new System.EventHandler(this.SaveDeviceFileMenu_Click);
        // 
        // presetFileToolStripMenuItem1
        // 
        this.presetFileToolStripMenuItem1.Name = "presetFileToolStripMenuItem1";
        this.presetFileToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
        this.presetFileToolStripMenuItem1.Text = "&Preset File";
        this.presetFileToolStripMenuItem1.Click += new System.EventHandler(this.SavePresetFileMenu_Click);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(191, 6);
        // 
        // printParameterValuesToolStripMenuItem
        // 
        this.printParameterValuesToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
        this.printParameterValuesToolStripMenuItem.MergeIndex = 8;
        this.printParameterValuesToolStripMenuItem.Name = "printParameterValuesToolStripMenuItem";
        this.printParameterValuesToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.printParameterValuesToolStripMenuItem.Text = "Print Para&meter Values";
        this.printParameterValuesToolStripMenuItem.Click += new System.EventHandler(this.PrintParamMenu_Click);
        // 
        // toolStripMenuItem2
        // 
        this.toolStripMenuItem2.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        this.toolStripMenuItem2.Size = new System.Drawing.Size(191, 6);
        // 
        // closeToolStripMenuItem
        // 
        this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
        this.closeToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
        this.closeToolStripMenuItem.Text = "&Close";
        this.closeToolStripMenuItem.Click += new System.EventHandler(this.CloseMenu_Click);
        // 
        // editToolStripMenuItem
        // 
        this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.copyToolStripMenuItem,
        this.copyPresetToolStripMenuItem,
        this.pasteToolStripMenuItem});
        this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.editToolStripMenuItem.Name = "editToolStripMenuItem";
        this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
        this.editToolStripMenuItem.Text = "&Edit";
        this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.EditMenu_MenuPopup);
        // 
        // copyToolStripMenuItem
        // 
        this.copyToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
        this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
        this.copyToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
        this.copyToolStripMenuItem.Text = "&Copy";
        this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyIconMenu_Click);
        // 
        // copyPresetToolStripMenuItem
        // 
        this.copyPresetToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
        this.copyPresetToolStripMenuItem.MergeIndex = 5;
        this.copyPresetToolStripMenuItem.Name = "copyPresetToolStripMenuItem";
        this.copyPresetToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
        this.copyPresetToolStripMenuItem.Text = "Copy P&reset";
        this.copyPresetToolStripMenuItem.Click += new System.EventHandler(this.CopyProgramMenu_Click);
        // 
        // pasteToolStripMenuItem
        // 
        this.pasteToolStripMenuItem.Enabled = false;
        this.pasteToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
        this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
        this.pasteToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
        this.pasteToolStripMenuItem.Text = "&Paste";
        this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteIconMenu_Click);
        // 
        // toolsToolStripMenuItem
        // 
        this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.configurationWizardToolStripMenuItem,
        this.zoneControllerWizardToolStripMenuItem,
        this.utilitiesToolStripMenuItem,
        this.manageRolesToolStripMenuItem});
        this.toolsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
        this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
        this.toolsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Shift) 
        | System.Windows.Forms.Keys.Control)));
        this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
        this.toolsToolStripMenuItem.Text = "&Tools";
        // 
        // configurationWizardToolStripMenuItem
        // 
        this.configurationWizardToolStripMenuItem.Name = "configurationWizardToolStripMenuItem";
        this.configurationWizardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Shift) 
        | System.Windows.Forms.Keys.Control)));
        this.configurationWizardToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
        this.configurationWizardToolStripMenuItem.Text = "&Configuration Wizard...";
        this.configurationWizardToolStripMenuItem.Click += new System.EventHandler(this.ConfigWizardMenu_Click);
        // 
        // zoneControllerWizardToolStripMenuItem
        // 
        this.zoneControllerWizardToolStripMenuItem.Name = "zoneControllerWizardToolStripMenuItem";
        this.zoneControllerWizardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Shift) 
        | System.Windows.Forms.Keys.Control)));
        this.zoneControllerWizardToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
        this.zoneControllerWizardToolStripMenuItem.Text = "&Zone Controller Wizard...";
        this.zoneControllerWizardToolStripMenuItem.Click += new System.EventHandler(this.ZCMenu_Click);
        // 
        // utilitiesToolStripMenuItem
        // 
        this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
        this.utilitiesToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
        this.utilitiesToolStripMenuItem.Text = "&Utilities...";
        this.utilitiesToolStripMenuItem.Click += new System.EventHandler(this.UtilitiesMenu_Click);
        // 
        // manageRolesToolStripMenuItem
        // 
        this.manageRolesToolStripMenuItem.Name = "manageRolesToolStripMenuItem";
        this.manageRolesToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
        this.manageRolesToolStripMenuItem.Text = "&Manage Roles...";
        this.manageRolesToolStripMenuItem.Click += new System.EventHandler(this.ManageRolesMenu_Click);
        // 
        // helpToolStripMenuItem
        // 
        this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.contentsToolStripMenuItem,
        this.indexToolStripMenuItem,
        this.searchToolStripMenuItem,
        this.toolStripMenuItem3,
        this.deviceInfoToolStripMenuItem,
        this.deviceLocateOnToolStripMenuItem,
        this.deviceLocateOffToolStripMenuItem,
        this.toolStripMenuItem4,
        this.aboutDriveRackToolStripMenuItem});
        this.helpToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
        this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
        this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
        this.helpToolStripMenuItem.Text = "&Help";
        // 
        // contentsToolStripMenuItem
        // 
        this.contentsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
        this.contentsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Shift) 
        | System.Windows.Forms.Keys.Control)));
        this.contentsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
        this.contentsToolStripMenuItem.Text = "&Contents...";
        this.contentsToolStripMenuItem.Click += new System.EventHandler(this.ContentsMenu_Click);
        // 
        // indexToolStripMenuItem
        // 
        this.indexToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
        this.indexToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Shift) 
        | System.Windows.Forms.Keys.Control)));
        this.indexToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
        this.indexToolStripMenuItem.Text = "&Index...";
        this.indexToolStripMenuItem.Click += new System.EventHandler(this.IndexMenu_Click);
        // 
        // searchToolStripMenuItem
        // 
        this.searchToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
        this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
        this.searchToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift) 
        | System.Windows.Forms.Keys.Control)));
        this.searchToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
        this.searchToolStripMenuItem.Text = "&Search...";
        this.searchToolStripMenuItem.Click += new System.EventHandler(this.SearchMenu_Click);
        // 
        // toolStripMenuItem3
        // 
        this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        this.toolStripMenuItem3.Size = new System.Drawing.Size(212, 6);
        // 
        // deviceInfoToolStripMenuItem
        // 
        this.deviceInfoToolStripMenuItem.Name = "deviceInfoToolStripMenuItem";
        this.deviceInfoToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
        this.deviceInfoToolStripMenuItem.Text = "&Device Info...";
        this.deviceInfoToolStripMenuItem.Click += new System.EventHandler(this.DeviceInfoMenu_Click);
        // 
        // deviceLocateOnToolStripMenuItem
        // 
        this.deviceLocateOnToolStripMenuItem.Name = "deviceLocateOnToolStripMenuItem";
        this.deviceLocateOnToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
        this.deviceLocateOnToolStripMenuItem.Text = "Device Locate &On";
        this.deviceLocateOnToolStripMenuItem.Click += new System.EventHandler(this.DeviceLocateOnMenu_Click);
        // 
        // deviceLocateOffToolStripMenuItem
        // 
        this.deviceLocateOffToolStripMenuItem.Name = "deviceLocateOffToolStripMenuItem";
        this.deviceLocateOffToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
        this.deviceLocateOffToolStripMenuItem.Text = "Device Locate O&ff";
        this.deviceLocateOffToolStripMenuItem.Click += new System.EventHandler(this.DeviceLocateOffMenu_Click);
        // 
        // toolStripMenuItem4
        // 
        this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        this.toolStripMenuItem4.Size = new System.Drawing.Size(212, 6);
        // 
        // aboutDriveRackToolStripMenuItem
        // 
        this.aboutDriveRackToolStripMenuItem.Name = "aboutDriveRackToolStripMenuItem";
        this.aboutDriveRackToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
        this.aboutDriveRackToolStripMenuItem.Text = "About Drive&Rack...";
        this.aboutDriveRackToolStripMenuItem.Click += new System.EventHandler(this.AboutMenu_Click);
        // 
        // debugToolStripMenuItem
        // 
        this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.generateFactoryPresetsToolStripMenuItem,
        this.generateConfigStateFileToolStripMenuItem,
        this.forceGarbageCollectionToolStripMenuItem});
        this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
        this.debugToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
        this.debugToolStripMenuItem.Text = "Debug";
        // 
        // generateFactoryPresetsToolStripMenuItem
        // 
        this.generateFactoryPresetsToolStripMenuItem.Name = "generateFactoryPresetsToolStripMenuItem";
        this.generateFactoryPresetsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
        this.generateFactoryPresetsToolStripMenuItem.Text = "Generate Factory Presets";
        this.generateFactoryPresetsToolStripMenuItem.Click += new System.EventHandler(this.GenerateFactoryPresetsMenu_Click);
        // 
        // generateConfigStateFileToolStripMenuItem
        // 
        this.generateConfigStateFileToolStripMenuItem.Name = "generateConfigStateFileToolStripMenuItem";
        this.generateConfigStateFileToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
        this.generateConfigStateFileToolStripMenuItem.Text = "Generate Config State File";
        this.generateConfigStateFileToolStripMenuItem.Click += new System.EventHandler(this.GenerateConfigStateFileMenu_Click);
        // 
        // forceGarbageCollectionToolStripMenuItem
        // 
        this.forceGarbageCollectionToolStripMenuItem.Name = "forceGarbageCollectionToolStripMenuItem";
        this.forceGarbageCollectionToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
        this.forceGarbageCollectionToolStripMenuItem.Text = "Force Garbage Collection";
        this.forceGarbageCollectionToolStripMenuItem.Click += new System.EventHandler(this.ForceGarbageCollectionMenu_Click);
        // 
        // ProductForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.AutoScrollMinSize = new System.Drawing.Size(292, 266);
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.ClientSize = new System.Drawing.Size(811, 573);
        this.Controls.Add(this.toolStripContainer1);
        this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MainMenuStrip = this.ProductMenu;
        this.MaximizeBox = false;
        this.Name = "ProductForm";
        this.Text = "ProductForm";
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProductForm_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.MeterButton)).EndInit();
        this.toolStripContainer1.ContentPanel.ResumeLayout(false);
        this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
        this.toolStripContainer1.TopToolStripPanel.PerformLayout();
        this.toolStripContainer1.ResumeLayout(false);
        this.toolStripContainer1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.DevicePanel)).EndInit();
        this.DevicePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.Sync)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DeleteButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold8)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputThreshold1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo8Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo7Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo6Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo5Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo4Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo3Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo2Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Solo1Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute8Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute7Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute6Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute5Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute4Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute3Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute2Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Mute1Button)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.StoreButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.LoadButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.InputMeter4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.OutputMeter8)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RTAIcon)).EndInit();
        this.ProductMenu.ResumeLayout(false);
        this.ProductMenu.PerformLayout();
        this.ResumeLayout(false);

    }
}
}
