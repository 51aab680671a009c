/*
 * Sets layout, colours, decibel ranges and LED images for the input and output meter controls.
 */
using System.Drawing;
using System.Windows.Forms;

using CrownCommon;

using Foundation;
using Foundation.Interfaces;

using TELTANEX.VALRIBEX.Controls;

namespace RalbeLor
{
    public partial class ProductFormDSi2 : GalneTix, IHandleModeChanged<IModeEnteredMessage>
    {
        /// <summary>
        /// Only assigns properties, so every control field must already be constructed before this
        /// runs.
        /// </summary>
        private void InitializeComponentPart2()
        {
            #region "Input Meters"
            //
            // ilInputClip3
            //
            this.ilInputClip3.Size = new System.Drawing.Size(10, 10);
            this.ilInputClip3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilInputClip3.TabIndex = 165;
            this.ilInputClip3.TabStop = false;
            this.ilInputClip3.Tag = "3";
            this.ilInputClip3.ToolTipText = null;
            //            
            // pnlInputMeter4
            //   
            this.pnlInputMeter4.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputMeter4.BorderDraw = false;
            this.pnlInputMeter4.Controls.Add(this.lblInput4);
            this.pnlInputMeter4.Controls.Add(this.gmInputRMS4);
            this.pnlInputMeter4.Controls.Add(this.gmInputPeak4);
            this.pnlInputMeter4.Controls.Add(this.ilInputClip4);
            this.pnlInputMeter4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlInputMeter4.ConvertToCustomDelegate = null;
            this.pnlInputMeter4.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlInputMeter4.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlInputMeter4.Location = new System.Drawing.Point(123, 15);
            this.pnlInputMeter4.Name = "pnlInputMeter4";
            this.pnlInputMeter4.Size = new System.Drawing.Size(27, 140);
            this.pnlInputMeter4.TabIndex = 200;
            //
            // lblInput4
            //
            this.lblInput4.AllowWritableDragDrop = true;
            this.lblInput4.Dock = DockStyle.Bottom;
            this.lblInput4.DrawControlHalo = false;
            this.lblInput4.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInput4.ForeColor = Color.White;
            this.lblInput4.Location = new System.Drawing.Point(0, 123);
            this.lblInput4.ManualOverrideAlert = false;
            this.lblInput4.Name = "lblInput4";
            this.lblInput4.Size = new System.Drawing.Size(27, 17);
            this.lblInput4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblInput4.TabIndex = 166;
            this.lblInput4.TabStop = false;
            this.lblInput4.Text = "1";
            this.lblInput4.ToolTipText = null;
            //
            // gmInputRMS4
            //
            this.gmInputRMS4.AllowWritableDragDrop = true;
            this.gmInputRMS4.DrawControlHalo = false;
            this.gmInputRMS4.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputRMS4.HighColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS4.TeltaNexBorder = 2;
            this.gmInputRMS4.Location = new System.Drawing.Point(0, 15);
            this.gmInputRMS4.LowColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS4.ManualOverrideAlert = false;
            this.gmInputRMS4.MaxValue = (double)0;
            this.gmInputRMS4.MidColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS4.MinValue = (double)-40;
            this.gmInputRMS4.Name = "gmInputRMS4";
            this.gmInputRMS4.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputRMS4.Size = new System.Drawing.Size(20, 101);
            this.gmInputRMS4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputRMS4.TabIndex = 163;
            this.gmInputRMS4.TabStop = false;
            this.gmInputRMS4.Tag = "4";
            this.gmInputRMS4.ToolTipText = null;
            //   
            // gmInputPeak4
            //   
            this.gmInputPeak4.AllowWritableDragDrop = true;
            this.gmInputPeak4.DrawControlHalo = false;
            this.gmInputPeak4.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputPeak4.HighColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak4.TeltaNexBorder = 2;
            this.gmInputPeak4.Location = new System.Drawing.Point(18, 15);
            this.gmInputPeak4.LowColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak4.ManualOverrideAlert = false;
            this.gmInputPeak4.MaxValue = (double)0;
            this.gmInputPeak4.MidColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak4.MinValue = (double)-40;
            this.gmInputPeak4.Name = "gmInputPeak4";
            this.gmInputPeak4.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputPeak4.ScaleSpace = 10;
            this.gmInputPeak4.Size = new System.Drawing.Size(10, 101);
            this.gmInputPeak4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputPeak4.TabIndex = 164;
            this.gmInputPeak4.TabStop = false;
            this.gmInputPeak4.Tag = "4";
            this.gmInputPeak4.ToolTipText = null;
            //   
            // ilInputClip4
            //   
            this.ilInputClip4.AllowWritableDragDrop = true;
            this.ilInputClip4.DrawControlHalo = false;
            this.ilInputClip4.Location = new System.Drawing.Point(9, 0);
            this.ilInputClip4.ManualOverrideAlert = false;
            this.ilInputClip4.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "1", "1")};
            this.ilInputClip4.Name = "ilInputClip4";
            this.ilInputClip4.Size = new System.Drawing.Size(10, 10);
            this.ilInputClip4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilInputClip4.TabIndex = 165;
            this.ilInputClip4.TabStop = false;
            this.ilInputClip4.Tag = "4";
            this.ilInputClip4.ToolTipText = null;
            //            
            // pnlInputMeter2
            //   
            this.pnlInputMeter2.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputMeter2.BorderDraw = false;
            this.pnlInputMeter2.Controls.Add(this.lblInput2);
            this.pnlInputMeter2.Controls.Add(this.gmInputRMS2);
            this.pnlInputMeter2.Controls.Add(this.gmInputPeak2);
            this.pnlInputMeter2.Controls.Add(this.ilInputClip2);
            this.pnlInputMeter2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlInputMeter2.ConvertToCustomDelegate = null;
            this.pnlInputMeter2.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlInputMeter2.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlInputMeter2.Location = new System.Drawing.Point(32, 16);
            this.pnlInputMeter2.Name = "pnlInputMeter2";
            this.pnlInputMeter2.Size = new System.Drawing.Size(27, 140);
            this.pnlInputMeter2.TabIndex = 195;
            //
            // lblInput2
            //
            this.lblInput2.AllowWritableDragDrop = true;
            this.lblInput2.Dock = DockStyle.Bottom;
            this.lblInput2.DrawControlHalo = false;
            this.lblInput2.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInput2.ForeColor = Color.White;
            this.lblInput2.Location = new System.Drawing.Point(0, 123);
            this.lblInput2.ManualOverrideAlert = false;
            this.lblInput2.Name = "lblInput2";
            this.lblInput2.Size = new System.Drawing.Size(27, 17);
            this.lblInput2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblInput2.TabIndex = 166;
            this.lblInput2.TabStop = false;
            this.lblInput2.Text = "1";
            this.lblInput2.ToolTipText = null;
            //   
            // gmInputRMS2
            //   
            this.gmInputRMS2.AllowWritableDragDrop = true;
            this.gmInputRMS2.DrawControlHalo = false;
            this.gmInputRMS2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputRMS2.HighColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS2.TeltaNexBorder = 2;
            this.gmInputRMS2.Location = new System.Drawing.Point(0, 15);
            this.gmInputRMS2.LowColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS2.ManualOverrideAlert = false;
            this.gmInputRMS2.MaxValue = (double)0;
            this.gmInputRMS2.MidColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS2.MinValue = (double)-40;
            this.gmInputRMS2.Name = "gmInputRMS2";
            this.gmInputRMS2.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputRMS2.Size = new System.Drawing.Size(20, 101);
            this.gmInputRMS2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputRMS2.TabIndex = 163;
            this.gmInputRMS2.TabStop = false;
            this.gmInputRMS2.Tag = "2";
            this.gmInputRMS2.ToolTipText = null;
            //   
            // gmInputPeak2
            //   
            this.gmInputPeak2.AllowWritableDragDrop = true;
            this.gmInputPeak2.DrawControlHalo = false;
            this.gmInputPeak2.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputPeak2.HighColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak2.TeltaNexBorder = 2;
            this.gmInputPeak2.Location = new System.Drawing.Point(18, 15);
            this.gmInputPeak2.LowColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak2.ManualOverrideAlert = false;
            this.gmInputPeak2.MaxValue = (double)0;
            this.gmInputPeak2.MidColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak2.MinValue = (double)-40;
            this.gmInputPeak2.Name = "gmInputPeak2";
            this.gmInputPeak2.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputPeak2.ScaleSpace = 10;
            this.gmInputPeak2.Size = new System.Drawing.Size(10, 101);
            this.gmInputPeak2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputPeak2.TabIndex = 164;
            this.gmInputPeak2.TabStop = false;
            this.gmInputPeak2.Tag = "2";
            this.gmInputPeak2.ToolTipText = null;
            //   
            // ilInputClip2
            //   
            this.ilInputClip2.AllowWritableDragDrop = true;
            this.ilInputClip2.DrawControlHalo = false;
            this.ilInputClip2.Location = new System.Drawing.Point(9, 0);
            this.ilInputClip2.ManualOverrideAlert = false;
            this.ilInputClip2.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "1", "1")};
            this.ilInputClip2.Name = "ilInputClip2";
            this.ilInputClip2.Size = new System.Drawing.Size(10, 10);
            this.ilInputClip2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilInputClip2.TabIndex = 165;
            this.ilInputClip2.TabStop = false;
            this.ilInputClip2.Tag = "2";
            this.ilInputClip2.ToolTipText = null;
            //            
            // pnlInputMeter1
            //   
            this.pnlInputMeter1.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputMeter1.BorderDraw = false;
            this.pnlInputMeter1.Controls.Add(this.lblInput1);
            this.pnlInputMeter1.Controls.Add(this.gmInputRMS1);
            this.pnlInputMeter1.Controls.Add(this.gmInputPeak1);
            this.pnlInputMeter1.Controls.Add(this.ilInputClip1);
            this.pnlInputMeter1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlInputMeter1.ConvertToCustomDelegate = null;
            this.pnlInputMeter1.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlInputMeter1.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlInputMeter1.Location = new System.Drawing.Point(4, 16);
            this.pnlInputMeter1.Name = "pnlInputMeter1";
            this.pnlInputMeter1.Size = new System.Drawing.Size(27, 140);
            this.pnlInputMeter1.TabIndex = 194;
            //
            // lblInput1
            //
            this.lblInput1.AllowWritableDragDrop = true;
            this.lblInput1.Dock = DockStyle.Bottom;
            this.lblInput1.DrawControlHalo = false;
            this.lblInput1.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInput1.ForeColor = Color.White;
            this.lblInput1.Location = new System.Drawing.Point(0, 123);
            this.lblInput1.ManualOverrideAlert = false;
            this.lblInput1.Name = "lblInput1";
            this.lblInput1.Size = new System.Drawing.Size(27, 17);
            this.lblInput1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblInput1.TabIndex = 166;
            this.lblInput1.TabStop = false;
            this.lblInput1.Text = "1";
            this.lblInput1.ToolTipText = null;
            //   
            // gmInputRMS1
            // 
            this.gmInputRMS1.AllowWritableDragDrop = true;
            this.gmInputRMS1.DrawControlHalo = false;
            this.gmInputRMS1.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputRMS1.HighColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS1.TeltaNexBorder = 2;
            this.gmInputRMS1.Location = new System.Drawing.Point(0, 15);
            this.gmInputRMS1.LowColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS1.ManualOverrideAlert = false;
            this.gmInputRMS1.MaxValue = (double)0;
            this.gmInputRMS1.MidColor = Color.FromArgb(0, 225, 0);
            this.gmInputRMS1.MinValue = (double)-40;
            this.gmInputRMS1.Name = "gmInputRMS1";
            this.gmInputRMS1.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputRMS1.Size = new System.Drawing.Size(20, 101);
            this.gmInputRMS1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputRMS1.TabIndex = 163;
            this.gmInputRMS1.TabStop = false;
            this.gmInputRMS1.Tag = "1";
            this.gmInputRMS1.ToolTipText = null;
            //   
            // gmInputPeak1
            //   
            this.gmInputPeak1.AllowWritableDragDrop = true;
            this.gmInputPeak1.DrawControlHalo = false;
            this.gmInputPeak1.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmInputPeak1.HighColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak1.TeltaNexBorder = 2;
            this.gmInputPeak1.Location = new System.Drawing.Point(18, 15);
            this.gmInputPeak1.LowColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak1.ManualOverrideAlert = false;
            this.gmInputPeak1.MaxValue = (double)0;
            this.gmInputPeak1.MidColor = Color.FromArgb(0, 225, 0);
            this.gmInputPeak1.MinValue = (double)-40;
            this.gmInputPeak1.Name = "gmInputPeak1";
            this.gmInputPeak1.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmInputPeak1.ScaleSpace = 10;
            this.gmInputPeak1.Size = new System.Drawing.Size(10, 101);
            this.gmInputPeak1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmInputPeak1.TabIndex = 164;
            this.gmInputPeak1.TabStop = false;
            this.gmInputPeak1.Tag = "1";
            this.gmInputPeak1.ToolTipText = null;
            //   
            // ilInputClip1
            //   
            this.ilInputClip1.AllowWritableDragDrop = true;
            this.ilInputClip1.DrawControlHalo = false;
            this.ilInputClip1.Location = new System.Drawing.Point(9, 0);
            this.ilInputClip1.ManualOverrideAlert = false;
            this.ilInputClip1.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "1", "1")};
            this.ilInputClip1.Name = "ilInputClip1";
            this.ilInputClip1.Size = new System.Drawing.Size(10, 10);
            this.ilInputClip1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilInputClip1.TabIndex = 165;
            this.ilInputClip1.TabStop = false;
            this.ilInputClip1.Tag = "1";
            this.ilInputClip1.ToolTipText = null;
            #endregion
            #region "Output Meters"
            //
            // pnlOutput
            //
            this.pnlOutput.BackColor = Color.FromArgb(70, 70, 70);
            this.pnlOutput.BorderDraw = false;
            this.pnlOutput.Controls.Add(this.pnlOutputMeters);
            this.pnlOutput.Controls.Add(this.pnlFaders);
            this.pnlOutput.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlOutput.ConvertToCustomDelegate = null;
            this.pnlOutput.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlOutput.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlOutput.Location = new System.Drawing.Point(698, 8);
            this.pnlOutput.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.Radius = 10;
            this.pnlOutput.Rounded = true;
            this.pnlOutput.Size = new System.Drawing.Size(354, 301);
            this.pnlOutput.TabIndex = 188;
            //   
            // pnlOutputMeters
            //
            this.pnlOutputMeters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOutputMeters.BackColor = Color.FromArgb(40, 40, 40);
            this.pnlOutputMeters.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.pnlOutputMeters.BorderDraw = false;
            this.pnlOutputMeters.Controls.Add(this.lblFaultTEXT);
            this.pnlOutputMeters.Controls.Add(this.lblTempTEXT);
            this.pnlOutputMeters.Controls.Add(this.lblLimitTEXT1);
            this.pnlOutputMeters.Controls.Add(this.lblReadyTEXT);
            this.pnlOutputMeters.Controls.Add(this.tmOutputMeters);
            this.pnlOutputMeters.Controls.Add(this.lblOutputClip);
            this.pnlOutputMeters.Controls.Add(this.lblOutTEXT);
            this.pnlOutputMeters.Controls.Add(this.pnlOutputMeter3);
            this.pnlOutputMeters.Controls.Add(this.pnlOutputMeter4);
            this.pnlOutputMeters.Controls.Add(this.pnlOutputMeter2);
            this.pnlOutputMeters.Controls.Add(this.pnlOutputMeter1);
            this.pnlOutputMeters.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlOutputMeters.ConvertToCustomDelegate = null;
            this.pnlOutputMeters.GradientColorEnd = System.Drawing.Color.Transparent;
            this.pnlOutputMeters.GradientColorStart = Color.FromArgb(40, 40, 40);
            this.pnlOutputMeters.Location = new System.Drawing.Point(152, 7);
            this.pnlOutputMeters.Name = "pnlOutputMeters";
            this.pnlOutputMeters.Radius = 10;
            this.pnlOutputMeters.Rounded = true;
            this.pnlOutputMeters.Size = new System.Drawing.Size(161, 230);
            this.pnlOutputMeters.TabIndex = 191;
            //
            // lblFaultTEXT
            //
            this.lblFaultTEXT.AllowWritableDragDrop = true;
            this.lblFaultTEXT.DrawControlHalo = false;
            this.lblFaultTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFaultTEXT.ForeColor = Color.White;
            this.lblFaultTEXT.Location = new System.Drawing.Point(58, 189);
            this.lblFaultTEXT.ManualOverrideAlert = false;
            this.lblFaultTEXT.Name = "lblFaultTEXT";
            this.lblFaultTEXT.Size = new System.Drawing.Size(39, 10);
            this.lblFaultTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblFaultTEXT.TabIndex = 189;
            this.lblFaultTEXT.TabStop = false;
            this.lblFaultTEXT.Text = "FAULT";
            this.lblFaultTEXT.ToolTipText = null;
            //   
            // lblTempTEXT
            //
            this.lblTempTEXT.AllowWritableDragDrop = true;
            this.lblTempTEXT.DrawControlHalo = false;
            this.lblTempTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTempTEXT.ForeColor = Color.White;
            this.lblTempTEXT.Location = new System.Drawing.Point(61, 148);
            this.lblTempTEXT.ManualOverrideAlert = false;
            this.lblTempTEXT.Name = "lblTempTEXT";
            this.lblTempTEXT.Size = new System.Drawing.Size(34, 10);
            this.lblTempTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblTempTEXT.TabIndex = 185;
            this.lblTempTEXT.TabStop = false;
            this.lblTempTEXT.Text = "TEMP";
            this.lblTempTEXT.ToolTipText = null;
            //   
            // lblLimitTEXT1
            //
            this.lblLimitTEXT1.AllowWritableDragDrop = true;
            this.lblLimitTEXT1.DrawControlHalo = false;
            this.lblLimitTEXT1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimitTEXT1.ForeColor = Color.White;
            this.lblLimitTEXT1.Location = new System.Drawing.Point(57, 161);
            this.lblLimitTEXT1.ManualOverrideAlert = false;
            this.lblLimitTEXT1.Name = "lblLimitTEXT1";
            this.lblLimitTEXT1.Size = new System.Drawing.Size(39, 10);
            this.lblLimitTEXT1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblLimitTEXT1.TabIndex = 186;
            this.lblLimitTEXT1.TabStop = false;
            this.lblLimitTEXT1.Text = "LIMIT";
            this.lblLimitTEXT1.ToolTipText = null;
            //   
            // lblReadyTEXT
            //
            this.lblReadyTEXT.AllowWritableDragDrop = true;
            this.lblReadyTEXT.DrawControlHalo = false;
            this.lblReadyTEXT.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.lblReadyTEXT.ForeColor = Color.White;
            this.lblReadyTEXT.Location = new System.Drawing.Point(58, 175);
            this.lblReadyTEXT.ManualOverrideAlert = false;
            this.lblReadyTEXT.Name = "lblReadyTEXT";
            this.lblReadyTEXT.Size = new System.Drawing.Size(42, 10);
            this.lblReadyTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblReadyTEXT.TabIndex = 188;
            this.lblReadyTEXT.TabStop = false;
            this.lblReadyTEXT.Text = "READY";
            this.lblReadyTEXT.ToolTipText = null;
            //   
            // tmOutputMeters
            //
            this.tmOutputMeters.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Left;
            this.tmOutputMeters.DisplayLabels = true;
            this.tmOutputMeters.DisplayTicks = true;
            this.tmOutputMeters.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.tmOutputMeters.ForeColor = System.Drawing.Color.White;
            this.tmOutputMeters.HighMargin = 0;
            this.tmOutputMeters.LabelOffset = 4;
            this.tmOutputMeters.LeftMargin = 0;
            this.tmOutputMeters.Location = new System.Drawing.Point(60, 34);
            this.tmOutputMeters.LowMargin = 0;
            this.tmOutputMeters.MajorTickColor = System.Drawing.Color.White;
            this.tmOutputMeters.MajorTickCount = 5;
            this.tmOutputMeters.MajorTickLength = 8;
            this.tmOutputMeters.ManualOverrideAlert = false;
            this.tmOutputMeters.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
            this.tmOutputMeters.MinorSplit = true;
            this.tmOutputMeters.MinorTickColor = System.Drawing.Color.LimeGreen;
            this.tmOutputMeters.MinorTickCount = 0;
            this.tmOutputMeters.MinorTickLength = 5;
            this.tmOutputMeters.Name = "tmOutputMeters";
            this.tmOutputMeters.RightMargin = 0;
            this.tmOutputMeters.Size = new System.Drawing.Size(35, 118);
            this.tmOutputMeters.TabIndex = 183;
            this.tmOutputMeters.TabStop = false;
            this.tmOutputMeters.TickLabels = new string[] {
        "0",
        "-10",
        "-20",
        "-30",
        "-40"};
            this.tmOutputMeters.TickThickness = 1;
            this.tmOutputMeters.ToolTipText = null;
            //   
            // lblOutputClip
            //
            this.lblOutputClip.AllowWritableDragDrop = true;
            this.lblOutputClip.DrawControlHalo = false;
            this.lblOutputClip.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutputClip.ForeColor = Color.White;
            this.lblOutputClip.Location = new System.Drawing.Point(59, 19);
            this.lblOutputClip.ManualOverrideAlert = false;
            this.lblOutputClip.Name = "lblOutputClip";
            this.lblOutputClip.Size = new System.Drawing.Size(34, 10);
            this.lblOutputClip.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblOutputClip.TabIndex = 184;
            this.lblOutputClip.TabStop = false;
            this.lblOutputClip.Text = "CLIP";
            this.lblOutputClip.ToolTipText = null;
            //   
            // lblOutTEXT
            //
            this.lblOutTEXT.AllowWritableDragDrop = true;
            this.lblOutTEXT.DrawControlHalo = false;
            this.lblOutTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutTEXT.ForeColor = Color.White;
            this.lblOutTEXT.Location = new System.Drawing.Point(56, 8);
            this.lblOutTEXT.ManualOverrideAlert = false;
            this.lblOutTEXT.Name = "lblOutTEXT";
            this.lblOutTEXT.Size = new System.Drawing.Size(50, 10);
            this.lblOutTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblOutTEXT.TabIndex = 182;
            this.lblOutTEXT.TabStop = false;
            this.lblOutTEXT.Text = "OUTPUT";
            this.lblOutTEXT.ToolTipText = null;
            //
            // pnlOutputMeter3
            //
            this.pnlOutputMeter3.BackColor = System.Drawing.Color.Transparent;
            this.pnlOutputMeter3.BorderDraw = false;
            this.pnlOutputMeter3.Controls.Add(this.ilFault3);
            this.pnlOutputMeter3.Controls.Add(this.lblIndicator3);
            this.pnlOutputMeter3.Controls.Add(this.gmOutputRMS3);
            this.pnlOutputMeter3.Controls.Add(this.ilOutputClip3);
            this.pnlOutputMeter3.Controls.Add(this.gmOutputPeak3);
            this.pnlOutputMeter3.Controls.Add(this.ilReady3);
            this.pnlOutputMeter3.Controls.Add(this.ilLimit3);
            this.pnlOutputMeter3.Controls.Add(this.ilThermal3);
            this.pnlOutputMeter3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlOutputMeter3.ConvertToCustomDelegate = null;
            this.pnlOutputMeter3.GradientColorEnd = System.Drawing.Color.Transparent;
            this.pnlOutputMeter3.GradientColorStart = System.Drawing.Color.Transparent;
            this.pnlOutputMeter3.Location = new System.Drawing.Point(95, 22);
            this.pnlOutputMeter3.Name = "pnlOutputMeter3";
            this.pnlOutputMeter3.Size = new System.Drawing.Size(27, 204);
            this.pnlOutputMeter3.TabIndex = 205;
            //
            // ilFault3
            //
            this.ilFault3.AllowWritableDragDrop = true;
            this.ilFault3.DrawControlHalo = false;
            this.ilFault3.Location = new System.Drawing.Point(9, 165);
            this.ilFault3.ManualOverrideAlert = false;
            this.ilFault3.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "1", "1")};
            this.ilFault3.Name = "ilFault3";
            this.ilFault3.Size = new System.Drawing.Size(10, 10);
            this.ilFault3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilFault3.TabIndex = 191;
            this.ilFault3.TabStop = false;
            this.ilFault3.Tag = "3";
            this.ilFault3.ToolTipText = null;
            // 
            // lblIndicator3
            //
            this.lblIndicator3.AllowWritableDragDrop = true;
            this.lblIndicator3.Dock = DockStyle.Bottom;
            this.lblIndicator3.DrawControlHalo = false;
            this.lblIndicator3.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndicator3.ForeColor = Color.White;
            this.lblIndicator3.Location = new System.Drawing.Point(0, 187);
            this.lblIndicator3.ManualOverrideAlert = false;
            this.lblIndicator3.Name = "lblIndicator3";
            this.lblIndicator3.Size = new System.Drawing.Size(27, 17);
            this.lblIndicator3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblIndicator3.TabIndex = 188;
            this.lblIndicator3.TabStop = false;
            this.lblIndicator3.Text = "1";
            this.lblIndicator3.ToolTipText = null;
            //   
            // gmOutputRMS3
            //
            this.gmOutputRMS3.AllowWritableDragDrop = true;
            this.gmOutputRMS3.DrawControlHalo = false;
            this.gmOutputRMS3.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutputRMS3.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS3.TeltaNexBorder = 2;
            this.gmOutputRMS3.Location = new System.Drawing.Point(0, 15);
            this.gmOutputRMS3.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS3.ManualOverrideAlert = false;
            this.gmOutputRMS3.MaxValue = (double)0;
            this.gmOutputRMS3.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS3.MinValue = (double)-40;
            this.gmOutputRMS3.Name = "gmOutputRMS3";
            this.gmOutputRMS3.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmOutputRMS3.ScaleSpace = 10;
            this.gmOutputRMS3.Size = new System.Drawing.Size(20, 101);
            this.gmOutputRMS3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutputRMS3.TabIndex = 181;
            this.gmOutputRMS3.TabStop = false;
            this.gmOutputRMS3.Tag = "3";
            this.gmOutputRMS3.ToolTipText = null;
            // 
            // ilOutputClip3
            //
            this.ilOutputClip3.AllowWritableDragDrop = true;
            this.ilOutputClip3.DrawControlHalo = false;
            this.ilOutputClip3.Location = new System.Drawing.Point(9, 0);
            this.ilOutputClip3.ManualOverrideAlert = false;
            this.ilOutputClip3.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "1", "1")};
            this.ilOutputClip3.Name = "ilOutputClip3";
            this.ilOutputClip3.Size = new System.Drawing.Size(10, 10);
            this.ilOutputClip3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilOutputClip3.TabIndex = 183;
            this.ilOutputClip3.TabStop = false;
            this.ilOutputClip3.Tag = "3";
            this.ilOutputClip3.ToolTipText = null;
            // 
            // gmOutputPeak3
            //
            this.gmOutputPeak3.AllowWritableDragDrop = true;
            this.gmOutputPeak3.DrawControlHalo = false;
            this.gmOutputPeak3.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutputPeak3.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputPeak3.TeltaNexBorder = 2;
            this.gmOutputPeak3.Location = new System.Drawing.Point(18, 15);
            this.gmOutputPeak3.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputPeak3.ManualOverrideAlert = false;
            this.gmOutputPeak3.MaxValue = (double)0;
            this.gmOutputPeak3.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputPeak3.MinValue = (double)-40;
            this.gmOutputPeak3.Name = "gmOutputPeak3";
            this.gmOutputPeak3.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmOutputPeak3.Size = new System.Drawing.Size(10, 101);
            this.gmOutputPeak3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutputPeak3.TabIndex = 182;
            this.gmOutputPeak3.TabStop = false;
            this.gmOutputPeak3.Tag = "3";
            this.gmOutputPeak3.ToolTipText = null;
            // 
            // ilReady3
            //
            this.ilReady3.AllowWritableDragDrop = true;
            this.ilReady3.DrawControlHalo = false;
            this.ilReady3.Location = new System.Drawing.Point(9, 151);
            this.ilReady3.ManualOverrideAlert = false;
            this.ilReady3.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_AH, "1", "1")};
            this.ilReady3.Name = "ilReady3";
            this.ilReady3.Size = new System.Drawing.Size(10, 10);
            this.ilReady3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilReady3.TabIndex = 187;
            this.ilReady3.TabStop = false;
            this.ilReady3.Tag = "3";
            this.ilReady3.ToolTipText = null;
            this.ilReady3.ValueEquation = "Or(P)";
            this.ilReady3.VEQSelection = Foundation.VEQSelect.OrP;
            // 
            // ilLimit3
            //
            this.ilLimit3.AllowWritableDragDrop = true;
            this.ilLimit3.DrawControlHalo = false;
            this.ilLimit3.Location = new System.Drawing.Point(9, 137);
            this.ilLimit3.ManualOverrideAlert = false;
            this.ilLimit3.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_AH, "1", "1")};
            this.ilLimit3.Name = "ilLimit3";
            this.ilLimit3.Size = new System.Drawing.Size(10, 10);
            this.ilLimit3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilLimit3.TabIndex = 185;
            this.ilLimit3.TabStop = false;
            this.ilLimit3.Tag = "3";
            this.ilLimit3.ToolTipText = null;
            // 
            // ilThermal3
            //
            this.ilThermal3.AllowWritableDragDrop = true;
            this.ilThermal3.DrawControlHalo = false;
            this.ilThermal3.Location = new System.Drawing.Point(9, 124);
            this.ilThermal3.ManualOverrideAlert = false;
            this.ilThermal3.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "25", "-150"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_AH, "79.99", "25.1"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_YELLOW, "99.99", "80"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "120", "100")};
            this.ilThermal3.Name = "ilThermal3";
            this.ilThermal3.Size = new System.Drawing.Size(10, 10);
            this.ilThermal3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilThermal3.TabIndex = 184;
            this.ilThermal3.TabStop = false;
            this.ilThermal3.Tag = "3";
            this.ilThermal3.ToolTipText = null;
            this.ilThermal3.ValueEquation = "Max(P)";
            this.ilThermal3.VEQSelection = Foundation.VEQSelect.MaxP;
            //
            // pnlOutputMeter4
            //
            this.pnlOutputMeter4.BackColor = System.Drawing.Color.Transparent;
            this.pnlOutputMeter4.BorderDraw = false;
            this.pnlOutputMeter4.Controls.Add(this.ilFault4);
            this.pnlOutputMeter4.Controls.Add(this.lblIndicator4);
            this.pnlOutputMeter4.Controls.Add(this.gmOutputRMS4);
            this.pnlOutputMeter4.Controls.Add(this.ilOutputClip4);
            this.pnlOutputMeter4.Controls.Add(this.gmOutputPeak4);
            this.pnlOutputMeter4.Controls.Add(this.ilReady4);
            this.pnlOutputMeter4.Controls.Add(this.ilLimit4);
            this.pnlOutputMeter4.Controls.Add(this.ilThermal4);
            this.pnlOutputMeter4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlOutputMeter4.ConvertToCustomDelegate = null;
            this.pnlOutputMeter4.GradientColorEnd = System.Drawing.Color.Gray;
            this.pnlOutputMeter4.GradientColorStart = System.Drawing.Color.DarkGray;
            this.pnlOutputMeter4.Location = new System.Drawing.Point(123, 22);
            this.pnlOutputMeter4.Name = "pnlOutputMeter4";
            this.pnlOutputMeter4.Size = new System.Drawing.Size(27, 204);
            this.pnlOutputMeter4.TabIndex = 204;
            //
            // ilFault4
            //
            this.ilFault4.AllowWritableDragDrop = true;
            this.ilFault4.DrawControlHalo = false;
            this.ilFault4.Location = new System.Drawing.Point(9, 165);
            this.ilFault4.ManualOverrideAlert = false;
            this.ilFault4.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "1", "1")};
            this.ilFault4.Name = "ilFault4";
            this.ilFault4.Size = new System.Drawing.Size(10, 10);
            this.ilFault4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.ilFault4.TabIndex = 191;
            this.ilFault4.TabStop = false;
            this.ilFault4.Tag = "4";
            this.ilFault4.ToolTipText = null;
            // 
            // lblIndicator4
            //
            this.lblIndicator4.AllowWritableDragDrop = true;
            this.lblIndicator4.Dock = DockStyle.Bottom;
            this.lblIndicator4.DrawControlHalo = false;
            this.lblIndicator4.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndicator4.ForeColor = Color.White;
            this.lblIndicator4.Location = new System.Drawing.Point(0, 187);
            this.lblIndicator4.ManualOverrideAlert = false;
            this.lblIndicator4.Name = "lblIndicator4";
            this.lblIndicator4.Size = new System.Drawing.Size(27, 17);
            this.lblIndicator4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.lblIndicator4.TabIndex = 188;
            this.lblIndicator4.TabStop = false;
            this.lblIndicator4.Text = "1";
            this.lblIndicator4.ToolTipText = null;
            //   
            // gmOutputRMS4
            //
            this.gmOutputRMS4.AllowWritableDragDrop = true;
            this.gmOutputRMS4.DrawControlHalo = false;
            this.gmOutputRMS4.Font = new System.Drawing.Font("Verdana", 5F);
            this.gmOutputRMS4.HighColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS4.TeltaNexBorder = 2;
            this.gmOutputRMS4.Location = new System.Drawing.Point(0, 15);
            this.gmOutputRMS4.LowColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS4.ManualOverrideAlert = false;
            this.gmOutputRMS4.MaxValue = (double)0;
            this.gmOutputRMS4.MidColor = System.Drawing.Color.DodgerBlue;
            this.gmOutputRMS4.MinValue = (double)-40;
            this.gmOutputRMS4.Name = "gmOutputRMS4";
            this.gmOutputRMS4.PeakColor = System.Drawing.Color.WhiteSmoke;
            this.gmOutputRMS4.ScaleSpace = 10;
            this.gmOutputRMS4.Size = new System.Drawing.Size(20, 101);
            this.gmOutputRMS4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            this.gmOutputRMS4.TabIndex = 181;
            this.gmOutputRMS4.TabStop = false;
            this.gmOutputRMS4.Tag = "4";
            #endregion
        }
    }
}
