/*
 * Configures the toolbar buttons, preset controls and channel 1 and 2 icon rows, wiring their
 * click handlers; each icon's Tag holds its channel number.
 */
using System;
using System.Windows.Forms;
using CrownCommon;
using Foundation.Interfaces;

namespace RalbeLor
{
    /// <summary>
    /// All code that has to do with control and display for the ProductFormDSi2
    /// </summary>
    public partial class ProductFormDSi2 : GalneTix, IHandleModeChanged<IModeEnteredMessage>
    {
        /// <summary>
        /// Each button gets four state items, and its On item is reused as its
        /// StateButtonIndicationItem.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductFormDSi2));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem29 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem30 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem31 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem32 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem33 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem34 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem35 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem36 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem37 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem38 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem39 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem40 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem41 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem42 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem43 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem44 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem45 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem46 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem47 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem48 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem49 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem50 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem51 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem52 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            // 
            // teltaNexOnOffLabelsButton
            // 
            this.teltaNexOnOffLabelsButton.BackColor = System.Drawing.Color.Gray;
            this.teltaNexOnOffLabelsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("teltaNexOnOffLabelsButton.BackgroundImage")));
            this.teltaNexOnOffLabelsButton.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Milliseconds125;
            this.teltaNexOnOffLabelsButton.DrawControlHalo = false;
            this.teltaNexOnOffLabelsButton.EnableFlashing = false;
            this.teltaNexOnOffLabelsButton.FlashInPhase = true;
            stateIndicationItem29.BackingColor = System.Drawing.Color.LimeGreen;
            stateIndicationItem29.BackingImage = null;
            stateIndicationItem29.CanBackingColor = true;
            stateIndicationItem29.CanBackingImage = true;
            stateIndicationItem29.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem29.LabelText = null;
            stateIndicationItem29.ObsoleteStateValue = "1";
            stateIndicationItem29.StateName = "Flash Off";
            this.teltaNexOnOffLabelsButton.FlashOffStateIndicationItem = stateIndicationItem29;
            stateIndicationItem30.BackingColor = System.Drawing.Color.DimGray;
            stateIndicationItem30.BackingImage = null;
            stateIndicationItem30.CanBackingColor = true;
            stateIndicationItem30.CanBackingImage = true;
            stateIndicationItem30.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem30.LabelText = null;
            stateIndicationItem30.ObsoleteStateValue = "1";
            stateIndicationItem30.StateName = "Flash On";
            this.teltaNexOnOffLabelsButton.FlashOnStateIndicationItem = stateIndicationItem30;
            this.teltaNexOnOffLabelsButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teltaNexOnOffLabelsButton.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.teltaNexOnOffLabelsButton.Location = new System.Drawing.Point(120, 28);
            this.teltaNexOnOffLabelsButton.ManualOverrideAlert = false;
            this.teltaNexOnOffLabelsButton.Name = "teltaNexOnOffLabelsButton";
            stateIndicationItem31.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem31.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem31.BackingImage")));
            stateIndicationItem31.CanBackingColor = true;
            stateIndicationItem31.CanBackingImage = true;
            stateIndicationItem31.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem31.LabelText = "LABEL";
            stateIndicationItem31.ObsoleteStateValue = "1";
            stateIndicationItem31.StateName = "Off";
            this.teltaNexOnOffLabelsButton.OffStateIndicationItem = stateIndicationItem31;
            stateIndicationItem32.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem32.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem32.BackingImage")));
            stateIndicationItem32.CanBackingColor = true;
            stateIndicationItem32.CanBackingImage = true;
            stateIndicationItem32.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem32.LabelText = "LABEL";
            stateIndicationItem32.ObsoleteStateValue = "1";
            stateIndicationItem32.StateName = "On";
            this.teltaNexOnOffLabelsButton.OnStateIndicationItem = stateIndicationItem32;
            this.teltaNexOnOffLabelsButton.OnValue = "0.0";
            this.teltaNexOnOffLabelsButton.OverrideAlert = true;
            this.teltaNexOnOffLabelsButton.Size = new System.Drawing.Size(81, 20);
            this.teltaNexOnOffLabelsButton.StateButtonIndicationItem = stateIndicationItem32;
            this.teltaNexOnOffLabelsButton.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.teltaNexOnOffLabelsButton.TabIndex = 198;
            this.teltaNexOnOffLabelsButton.TextOffset = new System.Drawing.Point(19, 2);
            this.teltaNexOnOffLabelsButton.TimerInterval = 0;
            this.teltaNexOnOffLabelsButton.ToolTipText = null;
            this.teltaNexOnOffLabelsButton.Click += new System.EventHandler(this.Label_Clicked);
            // 
            // btnSpkrTuning
            // 
            this.btnSpkrTuning.AllowWritableDragDrop = true;
            this.btnSpkrTuning.BackColor = System.Drawing.Color.Gray;
            this.btnSpkrTuning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpkrTuning.BackgroundImage")));
            this.btnSpkrTuning.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Milliseconds125;
            this.btnSpkrTuning.DrawControlHalo = false;
            this.btnSpkrTuning.EnableFlashing = false;
            this.btnSpkrTuning.FlashInPhase = true;
            stateIndicationItem33.BackingColor = System.Drawing.Color.LimeGreen;
            stateIndicationItem33.BackingImage = null;
            stateIndicationItem33.CanBackingColor = true;
            stateIndicationItem33.CanBackingImage = true;
            stateIndicationItem33.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem33.LabelText = null;
            stateIndicationItem33.ObsoleteStateValue = "1";
            stateIndicationItem33.StateName = "Flash Off";
            this.btnSpkrTuning.FlashOffStateIndicationItem = stateIndicationItem33;
            stateIndicationItem34.BackingColor = System.Drawing.Color.DimGray;
            stateIndicationItem34.BackingImage = null;
            stateIndicationItem34.CanBackingColor = true;
            stateIndicationItem34.CanBackingImage = true;
            stateIndicationItem34.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem34.LabelText = null;
            stateIndicationItem34.ObsoleteStateValue = "1";
            stateIndicationItem34.StateName = "Flash On";
            this.btnSpkrTuning.FlashOnStateIndicationItem = stateIndicationItem34;
            this.btnSpkrTuning.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSpkrTuning.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpkrTuning.Location = new System.Drawing.Point(342, 28);
            this.btnSpkrTuning.ManualOverrideAlert = false;
            this.btnSpkrTuning.Name = "btnSpkrTuning";
            stateIndicationItem35.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem35.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem35.BackingImage")));
            stateIndicationItem35.CanBackingColor = true;
            stateIndicationItem35.CanBackingImage = true;
            stateIndicationItem35.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem35.LabelText = "SPEAKER TUNINGS";
            stateIndicationItem35.ObsoleteStateValue = "1";
            stateIndicationItem35.StateName = "Off";
            this.btnSpkrTuning.OffStateIndicationItem = stateIndicationItem35;
            stateIndicationItem36.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem36.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem36.BackingImage")));
            stateIndicationItem36.CanBackingColor = true;
            stateIndicationItem36.CanBackingImage = true;
            stateIndicationItem36.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem36.LabelText = "SPEAKER TUNINGS";
            stateIndicationItem36.ObsoleteStateValue = "1";
            stateIndicationItem36.StateName = "On";
            this.btnSpkrTuning.OnStateIndicationItem = stateIndicationItem36;
            this.btnSpkrTuning.OnValue = "0.0";
            this.btnSpkrTuning.OverrideAlert = true;
            this.btnSpkrTuning.Size = new System.Drawing.Size(132, 20);
            this.btnSpkrTuning.StateButtonIndicationItem = stateIndicationItem36;
            this.btnSpkrTuning.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnSpkrTuning.TabIndex = 197;
            this.btnSpkrTuning.TextOffset = new System.Drawing.Point(5, 2);
            this.btnSpkrTuning.TimerInterval = 0;
            this.btnSpkrTuning.ToolTipText = null;
            this.btnSpkrTuning.Click += new System.EventHandler(this.btnSpkrTuningWizard_Click);
            // 
            // btnAmpInfo
            // 
            this.btnAmpInfo.AllowWritableDragDrop = true;
            this.btnAmpInfo.BackColor = System.Drawing.Color.Gray;
            this.btnAmpInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAmpInfo.BackgroundImage")));
            this.btnAmpInfo.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Milliseconds125;
            this.btnAmpInfo.DrawControlHalo = false;
            this.btnAmpInfo.EnableFlashing = false;
            this.btnAmpInfo.FlashInPhase = true;
            stateIndicationItem37.BackingColor = System.Drawing.Color.LimeGreen;
            stateIndicationItem37.BackingImage = null;
            stateIndicationItem37.CanBackingColor = true;
            stateIndicationItem37.CanBackingImage = true;
            stateIndicationItem37.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem37.LabelText = null;
            stateIndicationItem37.ObsoleteStateValue = "1";
            stateIndicationItem37.StateName = "Flash Off";
            this.btnAmpInfo.FlashOffStateIndicationItem = stateIndicationItem37;
            stateIndicationItem38.BackingColor = System.Drawing.Color.DimGray;
            stateIndicationItem38.BackingImage = null;
            stateIndicationItem38.CanBackingColor = true;
            stateIndicationItem38.CanBackingImage = true;
            stateIndicationItem38.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem38.LabelText = null;
            stateIndicationItem38.ObsoleteStateValue = "1";
            stateIndicationItem38.StateName = "Flash On";
            this.btnAmpInfo.FlashOnStateIndicationItem = stateIndicationItem38;
            this.btnAmpInfo.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAmpInfo.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnAmpInfo.Location = new System.Drawing.Point(207, 28);
            this.btnAmpInfo.ManualOverrideAlert = false;
            this.btnAmpInfo.Name = "btnAmpInfo";
            stateIndicationItem39.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem39.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem39.BackingImage")));
            stateIndicationItem39.CanBackingColor = true;
            stateIndicationItem39.CanBackingImage = true;
            stateIndicationItem39.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem39.LabelText = "GLOBAL SETTINGS";
            stateIndicationItem39.ObsoleteStateValue = "1";
            stateIndicationItem39.StateName = "Off";
            this.btnAmpInfo.OffStateIndicationItem = stateIndicationItem39;
            stateIndicationItem40.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem40.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem40.BackingImage")));
            stateIndicationItem40.CanBackingColor = true;
            stateIndicationItem40.CanBackingImage = true;
            stateIndicationItem40.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem40.LabelText = "GLOBAL SETTINGS";
            stateIndicationItem40.ObsoleteStateValue = "1";
            stateIndicationItem40.StateName = "On";
            this.btnAmpInfo.OnStateIndicationItem = stateIndicationItem40;
            this.btnAmpInfo.OnValue = "0.0";
            this.btnAmpInfo.OverrideAlert = true;
            this.btnAmpInfo.Size = new System.Drawing.Size(130, 20);
            this.btnAmpInfo.StateButtonIndicationItem = stateIndicationItem40;
            this.btnAmpInfo.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnAmpInfo.TabIndex = 196;
            this.btnAmpInfo.TextOffset = new System.Drawing.Point(5, 2);
            this.btnAmpInfo.TimerInterval = 0;
            this.btnAmpInfo.ToolTipText = null;
            this.btnAmpInfo.Click += new System.EventHandler(this.AmpInfo_Click);
            // 
            // btnSigGen
            // 
            this.btnSigGen.AllowWritableDragDrop = true;
            this.btnSigGen.BackColor = System.Drawing.Color.Gray;
            this.btnSigGen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSigGen.BackgroundImage")));
            this.btnSigGen.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Milliseconds125;
            this.btnSigGen.DrawControlHalo = false;
            this.btnSigGen.EnableFlashing = false;
            this.btnSigGen.FlashInPhase = true;
            stateIndicationItem41.BackingColor = System.Drawing.Color.LimeGreen;
            stateIndicationItem41.BackingImage = null;
            stateIndicationItem41.CanBackingColor = true;
            stateIndicationItem41.CanBackingImage = true;
            stateIndicationItem41.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem41.LabelText = null;
            stateIndicationItem41.ObsoleteStateValue = "1";
            stateIndicationItem41.StateName = "Flash Off";
            this.btnSigGen.FlashOffStateIndicationItem = stateIndicationItem41;
            stateIndicationItem42.BackingColor = System.Drawing.Color.DimGray;
            stateIndicationItem42.BackingImage = null;
            stateIndicationItem42.CanBackingColor = true;
            stateIndicationItem42.CanBackingImage = true;
            stateIndicationItem42.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem42.LabelText = null;
            stateIndicationItem42.ObsoleteStateValue = "1";
            stateIndicationItem42.StateName = "Flash On";
            this.btnSigGen.FlashOnStateIndicationItem = stateIndicationItem42;
            this.btnSigGen.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSigGen.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnSigGen.Location = new System.Drawing.Point(10, 28);
            this.btnSigGen.ManualOverrideAlert = false;
            this.btnSigGen.Name = "btnSigGen";
            stateIndicationItem43.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem43.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem43.BackingImage")));
            stateIndicationItem43.CanBackingColor = true;
            stateIndicationItem43.CanBackingImage = true;
            stateIndicationItem43.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem43.LabelText = "SIG GEN";
            stateIndicationItem43.ObsoleteStateValue = "1";
            stateIndicationItem43.StateName = "Off";
            this.btnSigGen.OffStateIndicationItem = stateIndicationItem43;
            stateIndicationItem44.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem44.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem44.BackingImage")));
            stateIndicationItem44.CanBackingColor = true;
            stateIndicationItem44.CanBackingImage = true;
            stateIndicationItem44.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem44.LabelText = "SIG GEN";
            stateIndicationItem44.ObsoleteStateValue = "1";
            stateIndicationItem44.StateName = "On";
            this.btnSigGen.OnStateIndicationItem = stateIndicationItem44;
            this.btnSigGen.OnValue = "0.0";
            this.btnSigGen.OverrideAlert = true;
            this.btnSigGen.Size = new System.Drawing.Size(104, 20);
            this.btnSigGen.StateButtonIndicationItem = stateIndicationItem44;
            this.btnSigGen.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnSigGen.TabIndex = 195;
            this.btnSigGen.TextOffset = new System.Drawing.Point(24, 2);
            this.btnSigGen.TimerInterval = 0;
            this.btnSigGen.ToolTipText = null;
            this.btnSigGen.Click += new System.EventHandler(this.SigGen_Click);
            // 
            // lblPresetSelect
            // 
            this.lblPresetSelect.AllowWritableDragDrop = true;
            this.lblPresetSelect.BackColor = System.Drawing.Color.Black;
            this.lblPresetSelect.BorderColor = System.Drawing.Color.White;
            this.lblPresetSelect.DrawControlHalo = false;
            this.lblPresetSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPresetSelect.ForeColor = System.Drawing.Color.White;
            this.lblPresetSelect.Location = new System.Drawing.Point(12, 6);
            this.lblPresetSelect.ManualOverrideAlert = false;
            this.lblPresetSelect.Name = "lblPresetSelect";
            this.lblPresetSelect.Size = new System.Drawing.Size(337, 18);
            this.lblPresetSelect.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblPresetSelect.TabIndex = 189;
            this.lblPresetSelect.TabStop = false;
            this.lblPresetSelect.Text = "X: Preset X";
            this.lblPresetSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPresetSelect.ToolTipText = null;
            // 
            // btnPresetStore
            // 
            this.btnPresetStore.AllowWritableDragDrop = true;
            this.btnPresetStore.BackColor = System.Drawing.Color.Gray;
            this.btnPresetStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPresetStore.BackgroundImage")));
            this.btnPresetStore.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Milliseconds125;
            this.btnPresetStore.DrawControlHalo = false;
            this.btnPresetStore.EnableFlashing = false;
            this.btnPresetStore.FlashInPhase = true;
            stateIndicationItem45.BackingColor = System.Drawing.Color.DimGray;
            stateIndicationItem45.BackingImage = null;
            stateIndicationItem45.CanBackingColor = true;
            stateIndicationItem45.CanBackingImage = true;
            stateIndicationItem45.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem45.LabelText = null;
            stateIndicationItem45.ObsoleteStateValue = "1";
            stateIndicationItem45.StateName = "Flash Off";
            this.btnPresetStore.FlashOffStateIndicationItem = stateIndicationItem45;
            stateIndicationItem46.BackingColor = System.Drawing.Color.LimeGreen;
            stateIndicationItem46.BackingImage = null;
            stateIndicationItem46.CanBackingColor = true;
            stateIndicationItem46.CanBackingImage = true;
            stateIndicationItem46.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem46.LabelText = null;
            stateIndicationItem46.ObsoleteStateValue = "1";
            stateIndicationItem46.StateName = "Flash On";
            this.btnPresetStore.FlashOnStateIndicationItem = stateIndicationItem46;
            this.btnPresetStore.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPresetStore.ForeColor = System.Drawing.Color.White;
            this.btnPresetStore.Location = new System.Drawing.Point(419, 6);
            this.btnPresetStore.ManualOverrideAlert = false;
            this.btnPresetStore.Name = "btnPresetStore";
            stateIndicationItem47.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem47.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem47.BackingImage")));
            stateIndicationItem47.CanBackingColor = true;
            stateIndicationItem47.CanBackingImage = true;
            stateIndicationItem47.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem47.LabelText = "STORE";
            stateIndicationItem47.ObsoleteStateValue = "1";
            stateIndicationItem47.StateName = "Off";
            this.btnPresetStore.OffStateIndicationItem = stateIndicationItem47;
            stateIndicationItem48.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem48.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem48.BackingImage")));
            stateIndicationItem48.CanBackingColor = true;
            stateIndicationItem48.CanBackingImage = true;
            stateIndicationItem48.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem48.LabelText = "STORE";
            stateIndicationItem48.ObsoleteStateValue = "1";
            stateIndicationItem48.StateName = "On";
            this.btnPresetStore.OnStateIndicationItem = stateIndicationItem48;
            this.btnPresetStore.OnValue = "0.0";
            this.btnPresetStore.OverrideAlert = true;
            this.btnPresetStore.Size = new System.Drawing.Size(54, 20);
            this.btnPresetStore.StateButtonIndicationItem = stateIndicationItem48;
            this.btnPresetStore.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnPresetStore.TabIndex = 193;
            this.btnPresetStore.TextOffset = new System.Drawing.Point(4, 2);
            this.btnPresetStore.TimerInterval = 0;
            this.btnPresetStore.ToolTipText = null;
            // 
            // btnPresetRecall
            // 
            this.btnPresetRecall.AllowWritableDragDrop = true;
            this.btnPresetRecall.BackColor = System.Drawing.Color.Gray;
            this.btnPresetRecall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPresetRecall.BackgroundImage")));
            this.btnPresetRecall.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Milliseconds125;
            this.btnPresetRecall.DrawControlHalo = false;
            this.btnPresetRecall.EnableFlashing = false;
            this.btnPresetRecall.FlashInPhase = true;
            stateIndicationItem49.BackingColor = System.Drawing.Color.LimeGreen;
            stateIndicationItem49.BackingImage = null;
            stateIndicationItem49.CanBackingColor = true;
            stateIndicationItem49.CanBackingImage = true;
            stateIndicationItem49.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem49.LabelText = null;
            stateIndicationItem49.ObsoleteStateValue = "1";
            stateIndicationItem49.StateName = "Flash Off";
            this.btnPresetRecall.FlashOffStateIndicationItem = stateIndicationItem49;
            stateIndicationItem50.BackingColor = System.Drawing.Color.DimGray;
            stateIndicationItem50.BackingImage = null;
            stateIndicationItem50.CanBackingColor = true;
            stateIndicationItem50.CanBackingImage = true;
            stateIndicationItem50.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem50.LabelText = null;
            stateIndicationItem50.ObsoleteStateValue = "1";
            stateIndicationItem50.StateName = "Flash On";
            this.btnPresetRecall.FlashOnStateIndicationItem = stateIndicationItem50;
            this.btnPresetRecall.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPresetRecall.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnPresetRecall.Location = new System.Drawing.Point(355, 6);
            this.btnPresetRecall.ManualOverrideAlert = false;
            this.btnPresetRecall.Name = "btnPresetRecall";
            stateIndicationItem51.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem51.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem51.BackingImage")));
            stateIndicationItem51.CanBackingColor = true;
            stateIndicationItem51.CanBackingImage = true;
            stateIndicationItem51.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem51.LabelText = "RECALL";
            stateIndicationItem51.ObsoleteStateValue = "1";
            stateIndicationItem51.StateName = "Off";
            this.btnPresetRecall.OffStateIndicationItem = stateIndicationItem51;
            stateIndicationItem52.BackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            stateIndicationItem52.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem52.BackingImage")));
            stateIndicationItem52.CanBackingColor = true;
            stateIndicationItem52.CanBackingImage = true;
            stateIndicationItem52.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem52.LabelText = "RECALL";
            stateIndicationItem52.ObsoleteStateValue = "1";
            stateIndicationItem52.StateName = "On";
            this.btnPresetRecall.OnStateIndicationItem = stateIndicationItem52;
            this.btnPresetRecall.OnValue = "0.0";
            this.btnPresetRecall.OverrideAlert = true;
            this.btnPresetRecall.Size = new System.Drawing.Size(58, 20);
            this.btnPresetRecall.StateButtonIndicationItem = stateIndicationItem52;
            this.btnPresetRecall.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.btnPresetRecall.TabIndex = 192;
            this.btnPresetRecall.TextOffset = new System.Drawing.Point(3, 2);
            this.btnPresetRecall.TimerInterval = 0;
            this.btnPresetRecall.ToolTipText = null;
            // 
            // pnlChannel1PI
            // 
            this.pnlChannel1PI.BorderDraw = false;
            this.pnlChannel1PI.Controls.Add(this.piAmp1);
            this.pnlChannel1PI.Controls.Add(this.piTuningName1);
            this.pnlChannel1PI.Controls.Add(this.lblChanOut1);
            this.pnlChannel1PI.Controls.Add(this.piXOver1);
            this.pnlChannel1PI.Controls.Add(this.piOutEQ1);
            this.pnlChannel1PI.Controls.Add(this.piInEQ1);
            this.pnlChannel1PI.Controls.Add(this.piOutDelay1);
            this.pnlChannel1PI.Controls.Add(this.piInDelay1);
            this.pnlChannel1PI.Controls.Add(this.piInput1);
            this.pnlChannel1PI.Controls.Add(this.piLimit1);
            this.pnlChannel1PI.Controls.Add(this.lblChanIn1);
            this.pnlChannel1PI.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NONE;
            this.pnlChannel1PI.ConvertToCustomDelegate = null;
            this.pnlChannel1PI.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlChannel1PI.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlChannel1PI.Location = new System.Drawing.Point(46, 85);
            this.pnlChannel1PI.Name = "pnlChannel1PI";
            this.pnlChannel1PI.Size = new System.Drawing.Size(468, 30);
            this.pnlChannel1PI.TabIndex = 161;
            // 
            // piAmp1
            // 
            this.piAmp1.AllowDrop = true;
            this.piAmp1.BackColor = System.Drawing.Color.Transparent;
            this.piAmp1.BackgroundImage = global::RalbeLor.Properties.Resources.piAmp;
            this.piAmp1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piAmp1.BackgroundImageON = global::RalbeLor.Properties.Resources.piAmpON;
            this.piAmp1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piAmp1.Location = new System.Drawing.Point(270, 2);
            this.piAmp1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piAmp1.ManualOverrideAlert = false;
            this.piAmp1.Name = "piAmp1";
            this.piAmp1.Size = new System.Drawing.Size(26, 27);
            this.piAmp1.TabIndex = 155;
            this.piAmp1.Tag = "1";
            this.piAmp1.TextDisplay = null;
            this.piAmp1.ToolTipText = null;
            this.piAmp1.DoubleClick += new System.EventHandler(this.Amp_DoubleClick);
            // 
            // piTuningName1
            // 
            this.piTuningName1.AllowDrop = true;
            this.piTuningName1.BackColor = System.Drawing.Color.Transparent;
            this.piTuningName1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("piTuningName1.BackgroundImage")));
            this.piTuningName1.BackgroundImageLOCKED = ((System.Drawing.Image)(resources.GetObject("piTuningName1.BackgroundImageLOCKED")));
            this.piTuningName1.BackgroundImageON = ((System.Drawing.Image)(resources.GetObject("piTuningName1.BackgroundImageON")));
            this.piTuningName1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piTuningName1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.piTuningName1.Location = new System.Drawing.Point(302, 2);
            this.piTuningName1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piTuningName1.ManualOverrideAlert = false;
            this.piTuningName1.Margin = new System.Windows.Forms.Padding(4);
            this.piTuningName1.Name = "piTuningName1";
            this.piTuningName1.Size = new System.Drawing.Size(108, 27);
            this.piTuningName1.TabIndex = 156;
            this.piTuningName1.Tag = "1";
            this.piTuningName1.TextDisplay = null;
            this.piTuningName1.ToolTipText = null;
            this.piTuningName1.DoubleClick += new System.EventHandler(this.TuningName_DoubleClick);
            // 
            // lblChanOut1
            // 
            this.lblChanOut1.AllowWritableDragDrop = true;
            this.lblChanOut1.DrawControlHalo = false;
            this.lblChanOut1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChanOut1.ForeColor = System.Drawing.Color.White;
            this.lblChanOut1.Location = new System.Drawing.Point(416, 6);
            this.lblChanOut1.ManualOverrideAlert = false;
            this.lblChanOut1.Name = "lblChanOut1";
            this.lblChanOut1.Size = new System.Drawing.Size(48, 17);
            this.lblChanOut1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblChanOut1.TabIndex = 154;
            this.lblChanOut1.TabStop = false;
            this.lblChanOut1.Tag = "1";
            this.lblChanOut1.Text = "1";
            this.lblChanOut1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChanOut1.ToolTipText = null;
            this.lblChanOut1.DoubleClick += new System.EventHandler(this.SpkrTuning_DoubleClick);
            // 
            // piXOver1
            // 
            this.piXOver1.AllowDrop = true;
            this.piXOver1.BackColor = System.Drawing.Color.Transparent;
            this.piXOver1.BackgroundImage = global::RalbeLor.Properties.Resources.piXOver;
            this.piXOver1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piXOver1.BackgroundImageON = global::RalbeLor.Properties.Resources.piXOverON;
            this.piXOver1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piXOver1.Location = new System.Drawing.Point(133, 2);
            this.piXOver1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piXOver1.ManualOverrideAlert = false;
            this.piXOver1.Name = "piXOver1";
            this.piXOver1.Size = new System.Drawing.Size(26, 27);
            this.piXOver1.TabIndex = 107;
            this.piXOver1.Tag = "1";
            this.piXOver1.TextDisplay = null;
            this.piXOver1.ToolTipText = null;
            this.piXOver1.DoubleClick += new System.EventHandler(this.XOver_DoubleClick);
            // 
            // piOutEQ1
            // 
            this.piOutEQ1.AllowDrop = true;
            this.piOutEQ1.BackColor = System.Drawing.Color.Transparent;
            this.piOutEQ1.BackgroundImage = global::RalbeLor.Properties.Resources.piOutEq;
            this.piOutEQ1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piOutEQ1.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutEqON;
            this.piOutEQ1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piOutEQ1.Location = new System.Drawing.Point(167, 2);
            this.piOutEQ1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piOutEQ1.ManualOverrideAlert = false;
            this.piOutEQ1.Name = "piOutEQ1";
            this.piOutEQ1.Size = new System.Drawing.Size(26, 27);
            this.piOutEQ1.TabIndex = 106;
            this.piOutEQ1.Tag = "1";
            this.piOutEQ1.TextDisplay = null;
            this.piOutEQ1.ToolTipText = null;
            this.piOutEQ1.DoubleClick += new System.EventHandler(this.OutputEQ_DoubleClick);
            // 
            // piInEQ1
            // 
            this.piInEQ1.AllowDrop = true;
            this.piInEQ1.BackColor = System.Drawing.Color.Transparent;
            this.piInEQ1.BackgroundImage = global::RalbeLor.Properties.Resources.piInEq;
            this.piInEQ1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piInEQ1.BackgroundImageON = global::RalbeLor.Properties.Resources.piInEqON;
            this.piInEQ1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piInEQ1.Location = new System.Drawing.Point(98, 2);
            this.piInEQ1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piInEQ1.ManualOverrideAlert = false;
            this.piInEQ1.Name = "piInEQ1";
            this.piInEQ1.Size = new System.Drawing.Size(26, 27);
            this.piInEQ1.TabIndex = 103;
            this.piInEQ1.Tag = "1";
            this.piInEQ1.TextDisplay = null;
            this.piInEQ1.ToolTipText = null;
            this.piInEQ1.DoubleClick += new System.EventHandler(this.InputEQ_DoubleClick);
            // 
            // piOutDelay1
            // 
            this.piOutDelay1.AllowDrop = true;
            this.piOutDelay1.BackColor = System.Drawing.Color.Transparent;
            this.piOutDelay1.BackgroundImage = global::RalbeLor.Properties.Resources.piOutDelay;
            this.piOutDelay1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piOutDelay1.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutDelayON;
            this.piOutDelay1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piOutDelay1.Location = new System.Drawing.Point(201, 2);
            this.piOutDelay1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piOutDelay1.ManualOverrideAlert = false;
            this.piOutDelay1.Name = "piOutDelay1";
            this.piOutDelay1.Size = new System.Drawing.Size(26, 27);
            this.piOutDelay1.TabIndex = 101;
            this.piOutDelay1.Tag = "1";
            this.piOutDelay1.TextDisplay = null;
            this.piOutDelay1.ToolTipText = null;
            this.piOutDelay1.DoubleClick += new System.EventHandler(this.OutputDelay_DoubleClick);
            // 
            // piInDelay1
            // 
            this.piInDelay1.AllowDrop = true;
            this.piInDelay1.BackColor = System.Drawing.Color.Transparent;
            this.piInDelay1.BackgroundImage = global::RalbeLor.Properties.Resources.piInDelay;
            this.piInDelay1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piInDelay1.BackgroundImageON = global::RalbeLor.Properties.Resources.piInDelayON;
            this.piInDelay1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piInDelay1.Location = new System.Drawing.Point(65, 2);
            this.piInDelay1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piInDelay1.ManualOverrideAlert = false;
            this.piInDelay1.Name = "piInDelay1";
            this.piInDelay1.Size = new System.Drawing.Size(26, 27);
            this.piInDelay1.TabIndex = 99;
            this.piInDelay1.Tag = "1";
            this.piInDelay1.TextDisplay = null;
            this.piInDelay1.ToolTipText = null;
            this.piInDelay1.DoubleClick += new System.EventHandler(this.InputDelay_DoubleClick);
            // 
            // piInput1
            // 
            this.piInput1.AllowDrop = true;
            this.piInput1.BackColor = System.Drawing.Color.Transparent;
            this.piInput1.BackgroundImage = global::RalbeLor.Properties.Resources.piInput;
            this.piInput1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piInput1.BackgroundImageON = global::RalbeLor.Properties.Resources.piInputON;
            this.piInput1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piInput1.Location = new System.Drawing.Point(31, 2);
            this.piInput1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piInput1.ManualOverrideAlert = false;
            this.piInput1.Name = "piInput1";
            this.piInput1.Size = new System.Drawing.Size(26, 27);
            this.piInput1.TabIndex = 97;
            this.piInput1.Tag = "1";
            this.piInput1.TextDisplay = null;
            this.piInput1.ToolTipText = null;
            this.piInput1.DoubleClick += new System.EventHandler(this.Input_DoubleClick);
            // 
            // piLimit1
            // 
            this.piLimit1.AllowDrop = true;
            this.piLimit1.BackColor = System.Drawing.Color.Transparent;
            this.piLimit1.BackgroundImage = global::RalbeLor.Properties.Resources.piLimit;
            this.piLimit1.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piLimit1.BackgroundImageON = global::RalbeLor.Properties.Resources.piLimitON;
            this.piLimit1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piLimit1.Location = new System.Drawing.Point(234, 2);
            this.piLimit1.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piLimit1.ManualOverrideAlert = false;
            this.piLimit1.Name = "piLimit1";
            this.piLimit1.Size = new System.Drawing.Size(26, 27);
            this.piLimit1.TabIndex = 93;
            this.piLimit1.Tag = "1";
            this.piLimit1.TextDisplay = null;
            this.piLimit1.ToolTipText = null;
            this.piLimit1.DoubleClick += new System.EventHandler(this.Limit_DoubleClick);
            // 
            // lblChanIn1
            // 
            this.lblChanIn1.AllowWritableDragDrop = true;
            this.lblChanIn1.DrawControlHalo = false;
            this.lblChanIn1.Font = new System.Drawing.Font("Verdana", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChanIn1.ForeColor = System.Drawing.Color.White;
            this.lblChanIn1.Location = new System.Drawing.Point(0, 6);
            this.lblChanIn1.ManualOverrideAlert = false;
            this.lblChanIn1.Name = "lblChanIn1";
            this.lblChanIn1.Size = new System.Drawing.Size(26, 17);
            this.lblChanIn1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblChanIn1.TabIndex = 45;
            this.lblChanIn1.TabStop = false;
            this.lblChanIn1.Text = "1";
            this.lblChanIn1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblChanIn1.ToolTipText = null;
            // 
            // pnlChannel2PI
            // 
            this.pnlChannel2PI.BorderDraw = false;
            this.pnlChannel2PI.Controls.Add(this.piAmp2);
            this.pnlChannel2PI.Controls.Add(this.piTuningName2);
            this.pnlChannel2PI.Controls.Add(this.lblChanOut2);
            this.pnlChannel2PI.Controls.Add(this.piXOver2);
            this.pnlChannel2PI.Controls.Add(this.piOutEQ2);
            this.pnlChannel2PI.Controls.Add(this.piInEQ2);
            this.pnlChannel2PI.Controls.Add(this.piOutDelay2);
            this.pnlChannel2PI.Controls.Add(this.piInDelay2);
            this.pnlChannel2PI.Controls.Add(this.piInput2);
            this.pnlChannel2PI.Controls.Add(this.piLimit2);
            this.pnlChannel2PI.Controls.Add(this.lblChanIn2);
            this.pnlChannel2PI.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NONE;
            this.pnlChannel2PI.ConvertToCustomDelegate = null;
            this.pnlChannel2PI.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlChannel2PI.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlChannel2PI.Location = new System.Drawing.Point(46, 118);
            this.pnlChannel2PI.Name = "pnlChannel2PI";
            this.pnlChannel2PI.Size = new System.Drawing.Size(468, 30);
            this.pnlChannel2PI.TabIndex = 160;
            // 
            // piAmp2
            // 
            this.piAmp2.AllowDrop = true;
            this.piAmp2.BackColor = System.Drawing.Color.Transparent;
            this.piAmp2.BackgroundImage = global::RalbeLor.Properties.Resources.piAmp;
            this.piAmp2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piAmp2.BackgroundImageON = global::RalbeLor.Properties.Resources.piAmpON;
            this.piAmp2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piAmp2.Location = new System.Drawing.Point(270, 2);
            this.piAmp2.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piAmp2.ManualOverrideAlert = false;
            this.piAmp2.Name = "piAmp2";
            this.piAmp2.Size = new System.Drawing.Size(26, 27);
            this.piAmp2.TabIndex = 156;
            this.piAmp2.Tag = "2";
            this.piAmp2.TextDisplay = null;
            this.piAmp2.ToolTipText = null;
            this.piAmp2.DoubleClick += new System.EventHandler(this.Amp_DoubleClick);
            // 
            // piTuningName2
            // 
            this.piTuningName2.AllowDrop = true;
            this.piTuningName2.BackColor = System.Drawing.Color.Transparent;
            this.piTuningName2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("piTuningName2.BackgroundImage")));
            this.piTuningName2.BackgroundImageLOCKED = ((System.Drawing.Image)(resources.GetObject("piTuningName2.BackgroundImageLOCKED")));
            this.piTuningName2.BackgroundImageON = ((System.Drawing.Image)(resources.GetObject("piTuningName2.BackgroundImageON")));
            this.piTuningName2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piTuningName2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.piTuningName2.Location = new System.Drawing.Point(302, 2);
            this.piTuningName2.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piTuningName2.ManualOverrideAlert = false;
            this.piTuningName2.Margin = new System.Windows.Forms.Padding(4);
            this.piTuningName2.Name = "piTuningName2";
            this.piTuningName2.Size = new System.Drawing.Size(108, 27);
            this.piTuningName2.TabIndex = 156;
            this.piTuningName2.Tag = "2";
            this.piTuningName2.TextDisplay = null;
            this.piTuningName2.ToolTipText = null;
            this.piTuningName2.DoubleClick += new System.EventHandler(this.TuningName_DoubleClick);
            // 
            // lblChanOut2
            // 
            this.lblChanOut2.AllowWritableDragDrop = true;
            this.lblChanOut2.DrawControlHalo = false;
            this.lblChanOut2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChanOut2.ForeColor = System.Drawing.Color.White;
            this.lblChanOut2.Location = new System.Drawing.Point(416, 6);
            this.lblChanOut2.ManualOverrideAlert = false;
            this.lblChanOut2.Name = "lblChanOut2";
            this.lblChanOut2.Size = new System.Drawing.Size(48, 17);
            this.lblChanOut2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblChanOut2.TabIndex = 155;
            this.lblChanOut2.TabStop = false;
            this.lblChanOut2.Tag = "2";
            this.lblChanOut2.Text = "2";
            this.lblChanOut2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChanOut2.ToolTipText = null;
            this.lblChanOut2.DoubleClick += new System.EventHandler(this.SpkrTuning_DoubleClick);
            // 
            // piXOver2
            // 
            this.piXOver2.AllowDrop = true;
            this.piXOver2.BackColor = System.Drawing.Color.Transparent;
            this.piXOver2.BackgroundImage = global::RalbeLor.Properties.Resources.piXOver;
            this.piXOver2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piXOver2.BackgroundImageON = global::RalbeLor.Properties.Resources.piXOverON;
            this.piXOver2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piXOver2.Location = new System.Drawing.Point(133, 2);
            this.piXOver2.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piXOver2.ManualOverrideAlert = false;
            this.piXOver2.Name = "piXOver2";
            this.piXOver2.Size = new System.Drawing.Size(26, 27);
            this.piXOver2.TabIndex = 108;
            this.piXOver2.Tag = "2";
            this.piXOver2.TextDisplay = null;
            this.piXOver2.ToolTipText = null;
            this.piXOver2.DoubleClick += new System.EventHandler(this.XOver_DoubleClick);
            // 
            // piOutEQ2
            // 
            this.piOutEQ2.AllowDrop = true;
            this.piOutEQ2.BackColor = System.Drawing.Color.Transparent;
            this.piOutEQ2.BackgroundImage = global::RalbeLor.Properties.Resources.piOutEq;
            this.piOutEQ2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piOutEQ2.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutEqON;
            this.piOutEQ2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piOutEQ2.Location = new System.Drawing.Point(167, 2);
            this.piOutEQ2.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piOutEQ2.ManualOverrideAlert = false;
            this.piOutEQ2.Name = "piOutEQ2";
            this.piOutEQ2.Size = new System.Drawing.Size(26, 27);
            this.piOutEQ2.TabIndex = 105;
            this.piOutEQ2.Tag = "2";
            this.piOutEQ2.TextDisplay = null;
            this.piOutEQ2.ToolTipText = null;
            this.piOutEQ2.DoubleClick += new System.EventHandler(this.OutputEQ_DoubleClick);
            // 
            // piInEQ2
            // 
            this.piInEQ2.AllowDrop = true;
            this.piInEQ2.BackColor = System.Drawing.Color.Transparent;
            this.piInEQ2.BackgroundImage = global::RalbeLor.Properties.Resources.piInEq;
            this.piInEQ2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piInEQ2.BackgroundImageON = global::RalbeLor.Properties.Resources.piInEqON;
            this.piInEQ2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piInEQ2.Location = new System.Drawing.Point(98, 2);
            this.piInEQ2.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piInEQ2.ManualOverrideAlert = false;
            this.piInEQ2.Name = "piInEQ2";
            this.piInEQ2.Size = new System.Drawing.Size(26, 27);
            this.piInEQ2.TabIndex = 104;
            this.piInEQ2.Tag = "2";
            this.piInEQ2.TextDisplay = null;
            this.piInEQ2.ToolTipText = null;
            this.piInEQ2.DoubleClick += new System.EventHandler(this.InputEQ_DoubleClick);
            // 
            // piOutDelay2
            // 
            this.piOutDelay2.AllowDrop = true;
            this.piOutDelay2.BackColor = System.Drawing.Color.Transparent;
            this.piOutDelay2.BackgroundImage = global::RalbeLor.Properties.Resources.piOutDelay;
            this.piOutDelay2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
            this.piOutDelay2.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutDelayON;
            this.piOutDelay2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CONVERT;
            this.piOutDelay2.Location = new System.Drawing.Point(201, 2);
            this.piOutDelay2.LockStyle = CyriTix.AlberoProgIcon.LockType.Unlocked;
            this.piOutDelay2.ManualOverrideAlert = false;
            this.piOutDelay2.Name = "piOutDelay2";
            this.piOutDelay2.Size = new System.Drawing.Size(26, 27);
            this.piOutDelay2.TabIndex = 102;
            this.piOutDelay2.Tag = "2";
            this.piOutDelay2.TextDisplay = null;
        }
    }
}
