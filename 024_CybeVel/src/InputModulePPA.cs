/*
 * Lays out a 36x165 input strip with a vertical fader from -100 to 0, a tick scale, a label, and
 * mute and polarity buttons.
 */
using System;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;

namespace CybeVel
{
    /// <summary>
    /// ******************** ENTIRE MODULE HIDDEN
    /// </summary>
    public class InputModulePPA : CrownBenelux.CrownBeneluxInput
    {

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputModulePPA));
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem1 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem2 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem3 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem4 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem5 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem6 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem7 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem8 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            this.btnMute = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            this.slFader = new TELTANEX.VALRIBEX.Controls.TeltaNexSliderV();
            this.lblLabel = new TELTANEX.VALRIBEX.Controls.TeltaNexLabel();
            this.tmLevel = new TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker();
            this.btnPolarity = new TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnMute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPolarity)).BeginInit();
            this.SuspendLayout();
            // btnMute
            this.btnMute.BackColor = System.Drawing.Color.Transparent;
            this.btnMute.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum._none;
            this.btnMute.BumpInterface = TELTANEX.VALRIBEX.Controls.BumpInterface.ValEdit;
            this.btnMute.DrawControlHalo = false;
            this.btnMute.EnableFlashing = false;
            this.btnMute.FlashInPhase = true;
            stateIndicationItem1.BackingColor = System.Drawing.Color.Black;
            stateIndicationItem1.BackingImage = null;
            stateIndicationItem1.CanBackingColor = true;
            stateIndicationItem1.CanBackingImage = true;
            stateIndicationItem1.LabelColor = System.Drawing.Color.White;
            stateIndicationItem1.LabelText = null;
            stateIndicationItem1.ObsoleteStateValue = "1";
            stateIndicationItem1.StateName = "Flash Off";
            this.btnMute.FlashOffStateIndicationItem = stateIndicationItem1;
            stateIndicationItem2.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem2.BackingImage = null;
            stateIndicationItem2.CanBackingColor = true;
            stateIndicationItem2.CanBackingImage = true;
            stateIndicationItem2.LabelColor = System.Drawing.Color.White;
            stateIndicationItem2.LabelText = null;
            stateIndicationItem2.ObsoleteStateValue = "1";
            stateIndicationItem2.StateName = "Flash On";
            this.btnMute.FlashOnStateIndicationItem = stateIndicationItem2;
            this.btnMute.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMute.Location = new System.Drawing.Point(3, 117);
            this.btnMute.ManualOverrideAlert = false;
            this.btnMute.Name = "btnMute";
            stateIndicationItem3.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem3.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem3.BackingImage")));
            stateIndicationItem3.CanBackingColor = true;
            stateIndicationItem3.CanBackingImage = true;
            stateIndicationItem3.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem3.LabelText = "M";
            stateIndicationItem3.ObsoleteStateValue = "1";
            stateIndicationItem3.StateName = "Off";
            this.btnMute.OffStateIndicationItem = stateIndicationItem3;
            stateIndicationItem4.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem4.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem4.BackingImage")));
            stateIndicationItem4.CanBackingColor = true;
            stateIndicationItem4.CanBackingImage = true;
            stateIndicationItem4.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem4.LabelText = "M";
            stateIndicationItem4.ObsoleteStateValue = "1";
            stateIndicationItem4.StateName = "On";
            this.btnMute.OnStateIndicationItem = stateIndicationItem4;
            this.btnMute.Size = new System.Drawing.Size(20, 18);
            this.btnMute.StateButtonIndicationItem = stateIndicationItem4;
            this.btnMute.TextOffset = new System.Drawing.Point(7, 3);
            this.btnMute.TimerInterval = 0;
            // slFader
            this.slFader.BackColor = System.Drawing.Color.Transparent;
            this.slFader.BumpInterface = TELTANEX.VALRIBEX.Controls.BumpInterface.ValEdit;
            this.slFader.FaderCapBias = new System.Drawing.Point(1, 0);
            this.slFader.Format = "0.0";
            this.slFader.Increment = 0.5D;
            this.slFader.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader.KnobImage")));
            this.slFader.KnobSize = new System.Drawing.Size(14, 23);
            this.slFader.Location = new System.Drawing.Point(0, 0);
            this.slFader.ManualOverrideAlert = false;
            this.slFader.Name = "slFader";
            this.slFader.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
            this.slFader.RelativePos = 0.5D;
            this.slFader.Run = 190;
            this.slFader.Size = new System.Drawing.Size(24, 120);
            this.slFader.Span = 24;
            this.slFader.SVMax = "0";
            this.slFader.SVMin = "-100";
            ((System.Windows.Forms.Control)this.slFader).Validated += new System.EventHandler(this.slFader_Validated);
            // lblLabel
            this.lblLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblLabel.ForeColor = System.Drawing.Color.Black;
            this.lblLabel.Location = new System.Drawing.Point(0, 6);
            this.lblLabel.ManualOverrideAlert = false;
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(26, 95);
            this.lblLabel.TabIndex = 7;
            this.lblLabel.TabStop = false;
            this.lblLabel.Text = "IN 1";
            this.lblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // tmLevel
            this.tmLevel.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Left;
            this.tmLevel.DisplayLabels = false;
            this.tmLevel.DisplayTicks = true;
            ((System.Windows.Forms.Control)(this.tmLevel)).Font = new System.Drawing.Font("Tahoma", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tmLevel.HighMargin = 0;
            this.tmLevel.LabelOffset = 0;
            this.tmLevel.LeftMargin = 0;
            this.tmLevel.Location = new System.Drawing.Point(26, 1);
            this.tmLevel.LowMargin = 0;
            this.tmLevel.MajorTickColor = System.Drawing.Color.White;
            this.tmLevel.MajorTickCount = 5;
            this.tmLevel.MajorTickLength = 6;
            this.tmLevel.ManualOverrideAlert = false;
            this.tmLevel.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.tmLevel.MinorSplit = true;
            this.tmLevel.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmLevel.MinorTickCount = 4;
            this.tmLevel.MinorTickLength = 4;
            this.tmLevel.Name = "tmLevel";
            this.tmLevel.RightMargin = 0;
            this.tmLevel.Size = new System.Drawing.Size(9, 117);
            this.tmLevel.TabIndex = 9;
            this.tmLevel.TabStop = false;
            this.tmLevel.TickLabels = null;
            this.tmLevel.TickThickness = 1;
            // btnPolarity
            this.btnPolarity.BackColor = System.Drawing.Color.Transparent;
            this.btnPolarity.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum._none;
            this.btnPolarity.BumpInterface = TELTANEX.VALRIBEX.Controls.BumpInterface.ValEdit;
            this.btnPolarity.DrawControlHalo = false;
            this.btnPolarity.EnableFlashing = false;
            this.btnPolarity.EnableTextCentering = false;
            this.btnPolarity.FlashInPhase = true;
            stateIndicationItem5.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem5.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem5.BackingImage")));
            stateIndicationItem5.CanBackingColor = true;
            stateIndicationItem5.CanBackingImage = true;
            stateIndicationItem5.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem5.LabelText = null;
            stateIndicationItem5.ObsoleteStateValue = "1";
            stateIndicationItem5.StateName = "Flash Off";
            this.btnPolarity.FlashOffStateIndicationItem = stateIndicationItem5;
            stateIndicationItem6.BackingColor = System.Drawing.Color.Red;
            stateIndicationItem6.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem6.BackingImage")));
            stateIndicationItem6.CanBackingColor = true;
            stateIndicationItem6.CanBackingImage = true;
            stateIndicationItem6.LabelColor = System.Drawing.Color.WhiteSmoke;
            stateIndicationItem6.LabelText = null;
            stateIndicationItem6.ObsoleteStateValue = "1";
            stateIndicationItem6.StateName = "Flash On";
            this.btnPolarity.FlashOnStateIndicationItem = stateIndicationItem6;
            this.btnPolarity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPolarity.Location = new System.Drawing.Point(3, 142);
            this.btnPolarity.ManualOverrideAlert = false;
            this.btnPolarity.Name = "btnPolarity";
            stateIndicationItem7.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem7.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem7.BackingImage")));
            stateIndicationItem7.CanBackingColor = true;
            stateIndicationItem7.CanBackingImage = true;
            stateIndicationItem7.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem7.LabelText = "P";
            stateIndicationItem7.ObsoleteStateValue = "1";
            stateIndicationItem7.StateName = "Off";
            this.btnPolarity.OffStateIndicationItem = stateIndicationItem7;
            stateIndicationItem8.BackingColor = System.Drawing.Color.Transparent;
            stateIndicationItem8.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem8.BackingImage")));
            stateIndicationItem8.CanBackingColor = true;
            stateIndicationItem8.CanBackingImage = true;
            stateIndicationItem8.LabelColor = System.Drawing.Color.Black;
            stateIndicationItem8.LabelText = "P";
            stateIndicationItem8.ObsoleteStateValue = "1";
            stateIndicationItem8.StateName = "On";
            this.btnPolarity.OnStateIndicationItem = stateIndicationItem8;
            this.btnPolarity.Size = new System.Drawing.Size(20, 17);
            this.btnPolarity.StateButtonIndicationItem = stateIndicationItem8;
            this.btnPolarity.TextOffset = new System.Drawing.Point(7, 1);
            this.btnPolarity.TimerInterval = 0;
            // InputModulePPA
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnPolarity);
            this.Controls.Add(this.tmLevel);
            this.Controls.Add(this.btnMute);
            this.Controls.Add(this.slFader);
            this.Controls.Add(this.lblLabel);
            this.Name = "InputModulePPA";
            this.Size = new System.Drawing.Size(36, 165);
            ((System.ComponentModel.ISupportInitialize)(this.btnMute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPolarity)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
