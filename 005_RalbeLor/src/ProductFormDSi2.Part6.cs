using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CrownCommon;

using Foundation.Interfaces;

using TELTANEX.VALRIBEX.Controls;

namespace RalbeLor
{
	public partial class ProductFormDSi2 : GalneTix, IHandleModeChanged<IModeEnteredMessage>
	{
		/// <summary>
		/// Icons in each channel row share handlers and differ only by Tag.
		/// </summary>
		private void InitializeComponentPart6()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductFormDSi2));
			this.piOutDelay2.ToolTipText = null;
			this.piOutDelay2.DoubleClick += new System.EventHandler(this.OutputDelay_DoubleClick);
			// 
			// piInDelay2
			// 
			this.piInDelay2.AllowDrop = true;
			this.piInDelay2.BackColor = System.Drawing.Color.Transparent;
			this.piInDelay2.BackgroundImage = global::RalbeLor.Properties.Resources.piInDelay;
			this.piInDelay2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInDelay2.BackgroundImageON = global::RalbeLor.Properties.Resources.piInDelayON;
			this.piInDelay2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInDelay2.Location = new System.Drawing.Point(65, 2);
			this.piInDelay2.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInDelay2.ManualOverrideAlert = false;
			this.piInDelay2.Name = "piInDelay2";
			this.piInDelay2.Size = new System.Drawing.Size(26, 27);
			this.piInDelay2.TabIndex = 100;
			this.piInDelay2.Tag = "2";
			this.piInDelay2.TextDisplay = null;
			this.piInDelay2.ToolTipText = null;
			this.piInDelay2.DoubleClick += new System.EventHandler(this.InputDelay_DoubleClick);
			// 
			// piInput2
			// 
			this.piInput2.AllowDrop = true;
			this.piInput2.BackColor = System.Drawing.Color.Transparent;
			this.piInput2.BackgroundImage = global::RalbeLor.Properties.Resources.piInput;
			this.piInput2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInput2.BackgroundImageON = global::RalbeLor.Properties.Resources.piInputON;
			this.piInput2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInput2.Location = new System.Drawing.Point(31, 2);
			this.piInput2.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInput2.ManualOverrideAlert = false;
			this.piInput2.Name = "piInput2";
			this.piInput2.Size = new System.Drawing.Size(26, 27);
			this.piInput2.TabIndex = 98;
			this.piInput2.Tag = "2";
			this.piInput2.TextDisplay = null;
			this.piInput2.ToolTipText = null;
			this.piInput2.DoubleClick += new System.EventHandler(this.Input_DoubleClick);
			// 
			// piLimit2
			// 
			this.piLimit2.AllowDrop = true;
			this.piLimit2.BackColor = System.Drawing.Color.Transparent;
			this.piLimit2.BackgroundImage = global::RalbeLor.Properties.Resources.piLimit;
			this.piLimit2.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piLimit2.BackgroundImageON = global::RalbeLor.Properties.Resources.piLimitON;
			this.piLimit2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piLimit2.Location = new System.Drawing.Point(234, 2);
			this.piLimit2.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piLimit2.ManualOverrideAlert = false;
			this.piLimit2.Name = "piLimit2";
			this.piLimit2.Size = new System.Drawing.Size(26, 27);
			this.piLimit2.TabIndex = 94;
			this.piLimit2.Tag = "2";
			this.piLimit2.TextDisplay = null;
			this.piLimit2.ToolTipText = null;
			this.piLimit2.DoubleClick += new System.EventHandler(this.Limit_DoubleClick);
			// 
			// lblChanIn2
			// 
			this.lblChanIn2.AllowWritableDragDrop = true;
			this.lblChanIn2.DrawControlHalo = false;
			this.lblChanIn2.Font = new System.Drawing.Font("Verdana", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChanIn2.ForeColor = System.Drawing.Color.White;
			this.lblChanIn2.Location = new System.Drawing.Point(0, 6);
			this.lblChanIn2.ManualOverrideAlert = false;
			this.lblChanIn2.Name = "lblChanIn2";
			this.lblChanIn2.Size = new System.Drawing.Size(26, 17);
			this.lblChanIn2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChanIn2.TabIndex = 46;
			this.lblChanIn2.TabStop = false;
			this.lblChanIn2.Text = "2";
			this.lblChanIn2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblChanIn2.ToolTipText = null;
			// 
			// pnlChannel3PI
			// 
			this.pnlChannel3PI.BorderDraw = false;
			this.pnlChannel3PI.Controls.Add(this.piAmp3);
			this.pnlChannel3PI.Controls.Add(this.piTuningName3);
			this.pnlChannel3PI.Controls.Add(this.lblChanOut3);
			this.pnlChannel3PI.Controls.Add(this.piXOver3);
			this.pnlChannel3PI.Controls.Add(this.piOutEQ3);
			this.pnlChannel3PI.Controls.Add(this.piInEQ3);
			this.pnlChannel3PI.Controls.Add(this.piOutDelay3);
			this.pnlChannel3PI.Controls.Add(this.piInDelay3);
			this.pnlChannel3PI.Controls.Add(this.piInput3);
			this.pnlChannel3PI.Controls.Add(this.piLimit3);
			this.pnlChannel3PI.Controls.Add(this.lblChanIn3);
			this.pnlChannel3PI.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomDefault;
			this.pnlChannel3PI.ConvertToCustomDelegate = null;
			this.pnlChannel3PI.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlChannel3PI.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlChannel3PI.Location = new System.Drawing.Point(46, 153);
			this.pnlChannel3PI.Name = "pnlChannel3PI";
			this.pnlChannel3PI.Size = new System.Drawing.Size(468, 30);
			this.pnlChannel3PI.TabIndex = 158;
			// 
			// piAmp3
			// 
			this.piAmp3.AllowDrop = true;
			this.piAmp3.BackColor = System.Drawing.Color.Transparent;
			this.piAmp3.BackgroundImage = global::RalbeLor.Properties.Resources.piAmp;
			this.piAmp3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piAmp3.BackgroundImageON = global::RalbeLor.Properties.Resources.piAmpON;
			this.piAmp3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piAmp3.Location = new System.Drawing.Point(270, 2);
			this.piAmp3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piAmp3.ManualOverrideAlert = false;
			this.piAmp3.Name = "piAmp3";
			this.piAmp3.Size = new System.Drawing.Size(26, 27);
			this.piAmp3.TabIndex = 157;
			this.piAmp3.Tag = "3";
			this.piAmp3.TextDisplay = null;
			this.piAmp3.ToolTipText = null;
			this.piAmp3.DoubleClick += new System.EventHandler(this.Amp_DoubleClick);
			// 
			// piTuningName3
			// 
			this.piTuningName3.AllowDrop = true;
			this.piTuningName3.BackColor = System.Drawing.Color.Transparent;
			this.piTuningName3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("piTuningName3.BackgroundImage")));
			this.piTuningName3.BackgroundImageLOCKED = ((System.Drawing.Image)(resources.GetObject("piTuningName3.BackgroundImageLOCKED")));
			this.piTuningName3.BackgroundImageON = ((System.Drawing.Image)(resources.GetObject("piTuningName3.BackgroundImageON")));
			this.piTuningName3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piTuningName3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.piTuningName3.Location = new System.Drawing.Point(302, 2);
			this.piTuningName3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piTuningName3.ManualOverrideAlert = false;
			this.piTuningName3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.piTuningName3.Name = "piTuningName3";
			this.piTuningName3.Size = new System.Drawing.Size(108, 27);
			this.piTuningName3.TabIndex = 156;
			this.piTuningName3.Tag = "3";
			this.piTuningName3.TextDisplay = null;
			this.piTuningName3.ToolTipText = null;
			this.piTuningName3.DoubleClick += new System.EventHandler(this.TuningName_DoubleClick);
			// 
			// lblChanOut3
			// 
			this.lblChanOut3.AllowWritableDragDrop = true;
			this.lblChanOut3.DrawControlHalo = false;
			this.lblChanOut3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChanOut3.ForeColor = System.Drawing.Color.White;
			this.lblChanOut3.Location = new System.Drawing.Point(416, 6);
			this.lblChanOut3.ManualOverrideAlert = false;
			this.lblChanOut3.Name = "lblChanOut3";
			this.lblChanOut3.Size = new System.Drawing.Size(48, 17);
			this.lblChanOut3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChanOut3.TabIndex = 156;
			this.lblChanOut3.TabStop = false;
			this.lblChanOut3.Tag = "3";
			this.lblChanOut3.Text = "3";
			this.lblChanOut3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblChanOut3.ToolTipText = null;
			this.lblChanOut3.DoubleClick += new System.EventHandler(this.SpkrTuning_DoubleClick);
			// 
			// piXOver3
			// 
			this.piXOver3.AllowDrop = true;
			this.piXOver3.BackColor = System.Drawing.Color.Transparent;
			this.piXOver3.BackgroundImage = global::RalbeLor.Properties.Resources.piXOver;
			this.piXOver3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piXOver3.BackgroundImageON = global::RalbeLor.Properties.Resources.piXOverON;
			this.piXOver3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piXOver3.Location = new System.Drawing.Point(133, 2);
			this.piXOver3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piXOver3.ManualOverrideAlert = false;
			this.piXOver3.Name = "piXOver3";
			this.piXOver3.Size = new System.Drawing.Size(26, 27);
			this.piXOver3.TabIndex = 129;
			this.piXOver3.Tag = "3";
			this.piXOver3.TextDisplay = null;
			this.piXOver3.ToolTipText = null;
			this.piXOver3.DoubleClick += new System.EventHandler(this.XOver_DoubleClick);
			// 
			// piOutEQ3
			// 
			this.piOutEQ3.AllowDrop = true;
			this.piOutEQ3.BackColor = System.Drawing.Color.Transparent;
			this.piOutEQ3.BackgroundImage = global::RalbeLor.Properties.Resources.piOutEq;
			this.piOutEQ3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piOutEQ3.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutEqON;
			this.piOutEQ3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piOutEQ3.Location = new System.Drawing.Point(167, 2);
			this.piOutEQ3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piOutEQ3.ManualOverrideAlert = false;
			this.piOutEQ3.Name = "piOutEQ3";
			this.piOutEQ3.Size = new System.Drawing.Size(26, 27);
			this.piOutEQ3.TabIndex = 128;
			this.piOutEQ3.Tag = "3";
			this.piOutEQ3.TextDisplay = null;
			this.piOutEQ3.ToolTipText = null;
			this.piOutEQ3.DoubleClick += new System.EventHandler(this.OutputEQ_DoubleClick);
			// 
			// piInEQ3
			// 
			this.piInEQ3.AllowDrop = true;
			this.piInEQ3.BackColor = System.Drawing.Color.Transparent;
			this.piInEQ3.BackgroundImage = global::RalbeLor.Properties.Resources.piInEq;
			this.piInEQ3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInEQ3.BackgroundImageON = global::RalbeLor.Properties.Resources.piInEqON;
			this.piInEQ3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInEQ3.Location = new System.Drawing.Point(98, 2);
			this.piInEQ3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInEQ3.ManualOverrideAlert = false;
			this.piInEQ3.Name = "piInEQ3";
			this.piInEQ3.Size = new System.Drawing.Size(26, 27);
			this.piInEQ3.TabIndex = 125;
			this.piInEQ3.Tag = "3";
			this.piInEQ3.TextDisplay = null;
			this.piInEQ3.ToolTipText = null;
			this.piInEQ3.DoubleClick += new System.EventHandler(this.InputEQ_DoubleClick);
			// 
			// piOutDelay3
			// 
			this.piOutDelay3.AllowDrop = true;
			this.piOutDelay3.BackColor = System.Drawing.Color.Transparent;
			this.piOutDelay3.BackgroundImage = global::RalbeLor.Properties.Resources.piOutDelay;
			this.piOutDelay3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piOutDelay3.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutDelayON;
			this.piOutDelay3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piOutDelay3.Location = new System.Drawing.Point(201, 2);
			this.piOutDelay3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piOutDelay3.ManualOverrideAlert = false;
			this.piOutDelay3.Name = "piOutDelay3";
			this.piOutDelay3.Size = new System.Drawing.Size(26, 27);
			this.piOutDelay3.TabIndex = 123;
			this.piOutDelay3.Tag = "3";
			this.piOutDelay3.TextDisplay = null;
			this.piOutDelay3.ToolTipText = null;
			this.piOutDelay3.DoubleClick += new System.EventHandler(this.OutputDelay_DoubleClick);
			// 
			// piInDelay3
			// 
			this.piInDelay3.AllowDrop = true;
			this.piInDelay3.BackColor = System.Drawing.Color.Transparent;
			this.piInDelay3.BackgroundImage = global::RalbeLor.Properties.Resources.piInDelay;
			this.piInDelay3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInDelay3.BackgroundImageON = global::RalbeLor.Properties.Resources.piInDelayON;
			this.piInDelay3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInDelay3.Location = new System.Drawing.Point(65, 2);
			this.piInDelay3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInDelay3.ManualOverrideAlert = false;
			this.piInDelay3.Name = "piInDelay3";
			this.piInDelay3.Size = new System.Drawing.Size(26, 27);
			this.piInDelay3.TabIndex = 121;
			this.piInDelay3.Tag = "3";
			this.piInDelay3.TextDisplay = null;
			this.piInDelay3.ToolTipText = null;
			this.piInDelay3.DoubleClick += new System.EventHandler(this.InputDelay_DoubleClick);
			// 
			// piInput3
			// 
			this.piInput3.AllowDrop = true;
			this.piInput3.BackColor = System.Drawing.Color.Transparent;
			this.piInput3.BackgroundImage = global::RalbeLor.Properties.Resources.piInput;
			this.piInput3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInput3.BackgroundImageON = global::RalbeLor.Properties.Resources.piInputON;
			this.piInput3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInput3.Location = new System.Drawing.Point(31, 2);
			this.piInput3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInput3.ManualOverrideAlert = false;
			this.piInput3.Name = "piInput3";
			this.piInput3.Size = new System.Drawing.Size(26, 27);
			this.piInput3.TabIndex = 119;
			this.piInput3.Tag = "3";
			this.piInput3.TextDisplay = null;
			this.piInput3.ToolTipText = null;
			this.piInput3.DoubleClick += new System.EventHandler(this.Input_DoubleClick);
			// 
			// piLimit3
			// 
			this.piLimit3.AllowDrop = true;
			this.piLimit3.BackColor = System.Drawing.Color.Transparent;
			this.piLimit3.BackgroundImage = global::RalbeLor.Properties.Resources.piLimit;
			this.piLimit3.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piLimit3.BackgroundImageON = global::RalbeLor.Properties.Resources.piLimitON;
			this.piLimit3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piLimit3.Location = new System.Drawing.Point(234, 2);
			this.piLimit3.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piLimit3.ManualOverrideAlert = false;
			this.piLimit3.Name = "piLimit3";
			this.piLimit3.Size = new System.Drawing.Size(26, 27);
			this.piLimit3.TabIndex = 115;
			this.piLimit3.Tag = "3";
			this.piLimit3.TextDisplay = null;
			this.piLimit3.ToolTipText = null;
			this.piLimit3.DoubleClick += new System.EventHandler(this.Limit_DoubleClick);
			// 
			// lblChanIn3
			// 
			this.lblChanIn3.AllowWritableDragDrop = true;
			this.lblChanIn3.DrawControlHalo = false;
			this.lblChanIn3.Font = new System.Drawing.Font("Verdana", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChanIn3.ForeColor = System.Drawing.Color.White;
			this.lblChanIn3.Location = new System.Drawing.Point(0, 6);
			this.lblChanIn3.ManualOverrideAlert = false;
			this.lblChanIn3.Name = "lblChanIn3";
			this.lblChanIn3.Size = new System.Drawing.Size(26, 17);
			this.lblChanIn3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChanIn3.TabIndex = 109;
			this.lblChanIn3.TabStop = false;
			this.lblChanIn3.Text = "3";
			this.lblChanIn3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblChanIn3.ToolTipText = null;
			// 
			// lblModeTEXT
			// 
			this.lblModeTEXT.AllowWritableDragDrop = true;
			this.lblModeTEXT.DrawControlHalo = false;
			this.lblModeTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblModeTEXT.ForeColor = System.Drawing.Color.White;
			this.lblModeTEXT.Location = new System.Drawing.Point(9, 74);
			this.lblModeTEXT.ManualOverrideAlert = false;
			this.lblModeTEXT.Name = "lblModeTEXT";
			this.lblModeTEXT.Size = new System.Drawing.Size(38, 10);
			this.lblModeTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblModeTEXT.TabIndex = 43;
			this.lblModeTEXT.TabStop = false;
			this.lblModeTEXT.Text = "MODE";
			this.lblModeTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblModeTEXT.ToolTipText = null;
			// 
			// lblOutDelayTEXT
			// 
			this.lblOutDelayTEXT.AllowWritableDragDrop = true;
			this.lblOutDelayTEXT.DrawControlHalo = false;
			this.lblOutDelayTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOutDelayTEXT.ForeColor = System.Drawing.Color.White;
			this.lblOutDelayTEXT.Location = new System.Drawing.Point(238, 74);
			this.lblOutDelayTEXT.ManualOverrideAlert = false;
			this.lblOutDelayTEXT.Name = "lblOutDelayTEXT";
			this.lblOutDelayTEXT.Size = new System.Drawing.Size(42, 10);
			this.lblOutDelayTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblOutDelayTEXT.TabIndex = 66;
			this.lblOutDelayTEXT.TabStop = false;
			this.lblOutDelayTEXT.Text = "DELAY";
			this.lblOutDelayTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblOutDelayTEXT.ToolTipText = null;
			// 
			// lblOutEQTEXT
			// 
			this.lblOutEQTEXT.AllowWritableDragDrop = true;
			this.lblOutEQTEXT.DrawControlHalo = false;
			this.lblOutEQTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOutEQTEXT.ForeColor = System.Drawing.Color.White;
			this.lblOutEQTEXT.Location = new System.Drawing.Point(216, 74);
			this.lblOutEQTEXT.ManualOverrideAlert = false;
			this.lblOutEQTEXT.Name = "lblOutEQTEXT";
			this.lblOutEQTEXT.Size = new System.Drawing.Size(20, 10);
			this.lblOutEQTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblOutEQTEXT.TabIndex = 63;
			this.lblOutEQTEXT.TabStop = false;
			this.lblOutEQTEXT.Text = "EQ";
			this.lblOutEQTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblOutEQTEXT.ToolTipText = null;
			// 
			// lblXOverTEXT
			// 
			this.lblXOverTEXT.AllowWritableDragDrop = true;
			this.lblXOverTEXT.DrawControlHalo = false;
			this.lblXOverTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblXOverTEXT.ForeColor = System.Drawing.Color.White;
			this.lblXOverTEXT.Location = new System.Drawing.Point(171, 74);
			this.lblXOverTEXT.ManualOverrideAlert = false;
			this.lblXOverTEXT.Name = "lblXOverTEXT";
			this.lblXOverTEXT.Size = new System.Drawing.Size(46, 10);
			this.lblXOverTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblXOverTEXT.TabIndex = 60;
			this.lblXOverTEXT.TabStop = false;
			this.lblXOverTEXT.Text = "XOVER";
			this.lblXOverTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblXOverTEXT.ToolTipText = null;
			// 
			// lblInEQTEXT
			// 
			this.lblInEQTEXT.AllowWritableDragDrop = true;
			this.lblInEQTEXT.DrawControlHalo = false;
			this.lblInEQTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInEQTEXT.ForeColor = System.Drawing.Color.White;
			this.lblInEQTEXT.Location = new System.Drawing.Point(147, 74);
			this.lblInEQTEXT.ManualOverrideAlert = false;
			this.lblInEQTEXT.Name = "lblInEQTEXT";
			this.lblInEQTEXT.Size = new System.Drawing.Size(20, 10);
			this.lblInEQTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblInEQTEXT.TabIndex = 57;
			this.lblInEQTEXT.TabStop = false;
			this.lblInEQTEXT.Text = "EQ";
			this.lblInEQTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInEQTEXT.ToolTipText = null;
			// 
			// lblInDelayTEXT
			// 
			this.lblInDelayTEXT.AllowWritableDragDrop = true;
			this.lblInDelayTEXT.DrawControlHalo = false;
			this.lblInDelayTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInDelayTEXT.ForeColor = System.Drawing.Color.White;
			this.lblInDelayTEXT.Location = new System.Drawing.Point(106, 74);
			this.lblInDelayTEXT.ManualOverrideAlert = false;
			this.lblInDelayTEXT.Name = "lblInDelayTEXT";
			this.lblInDelayTEXT.Size = new System.Drawing.Size(42, 10);
			this.lblInDelayTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblInDelayTEXT.TabIndex = 54;
			this.lblInDelayTEXT.TabStop = false;
			this.lblInDelayTEXT.Text = "DELAY";
			this.lblInDelayTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInDelayTEXT.ToolTipText = null;
			// 
			// lblInputTEXT
			// 
			this.lblInputTEXT.AllowWritableDragDrop = true;
			this.lblInputTEXT.DrawControlHalo = false;
			this.lblInputTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInputTEXT.ForeColor = System.Drawing.Color.White;
			this.lblInputTEXT.Location = new System.Drawing.Point(66, 74);
			this.lblInputTEXT.ManualOverrideAlert = false;
			this.lblInputTEXT.Name = "lblInputTEXT";
			this.lblInputTEXT.Size = new System.Drawing.Size(38, 10);
			this.lblInputTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblInputTEXT.TabIndex = 48;
			this.lblInputTEXT.TabStop = false;
			this.lblInputTEXT.Text = "INPUT";
			this.lblInputTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInputTEXT.ToolTipText = null;
			// 
			// piModeSelect
			// 
			this.piModeSelect.AllowDrop = true;
			this.piModeSelect.BackColor = System.Drawing.Color.Gray;
			this.piModeSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("piModeSelect.BackgroundImage")));
			this.piModeSelect.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piModeSelect.BackgroundImageON = ((System.Drawing.Image)(resources.GetObject("piModeSelect.BackgroundImageON")));
			this.piModeSelect.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piModeSelect.Location = new System.Drawing.Point(14, 85);
			this.piModeSelect.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piModeSelect.ManualOverrideAlert = false;
			this.piModeSelect.Name = "piModeSelect";
			this.piModeSelect.Size = new System.Drawing.Size(25, 25);
			this.piModeSelect.TabIndex = 44;
			this.piModeSelect.Tag = "";
			this.piModeSelect.TextDisplay = null;
			this.piModeSelect.ToolTipText = null;
			this.piModeSelect.DoubleClick += new System.EventHandler(this.ModeSelect_DoubleClick);
			// 
			// pnlActiveHelp
			// 
			this.pnlActiveHelp.BackColor = System.Drawing.Color.Black;
			this.pnlActiveHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlActiveHelp.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.pnlActiveHelp.BorderDraw = true;
			this.pnlActiveHelp.Controls.Add(this.lblHelp);
			this.pnlActiveHelp.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomDefault;
			this.pnlActiveHelp.ConvertToCustomDelegate = null;
			this.pnlActiveHelp.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlActiveHelp.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlActiveHelp.Location = new System.Drawing.Point(16, 224);
			this.pnlActiveHelp.Name = "pnlActiveHelp";
			this.pnlActiveHelp.Size = new System.Drawing.Size(472, 26);
			this.pnlActiveHelp.TabIndex = 85;
			// 
			// lblHelp
			// 
			this.lblHelp.AllowWritableDragDrop = true;
			this.lblHelp.Border3DStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.lblHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblHelp.DrawControlHalo = false;
			this.lblHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHelp.ForeColor = System.Drawing.Color.White;
			this.lblHelp.Location = new System.Drawing.Point(3, 4);
			this.lblHelp.ManualOverrideAlert = false;
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
			this.lblHelp.Size = new System.Drawing.Size(282, 18);
			this.lblHelp.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblHelp.TabIndex = 0;
			this.lblHelp.TabStop = false;
			this.lblHelp.Text = "Sample Sound Co.";
			this.lblHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHelp.ToolTipText = null;
			// 
			// lblLimitTEXT
			// 
			this.lblLimitTEXT.AllowWritableDragDrop = true;
			this.lblLimitTEXT.DrawControlHalo = false;
			this.lblLimitTEXT.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLimitTEXT.ForeColor = System.Drawing.Color.White;
			this.lblLimitTEXT.Location = new System.Drawing.Point(278, 74);
			this.lblLimitTEXT.ManualOverrideAlert = false;
			this.lblLimitTEXT.Name = "lblLimitTEXT";
			this.lblLimitTEXT.Size = new System.Drawing.Size(35, 10);
			this.lblLimitTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblLimitTEXT.TabIndex = 69;
			this.lblLimitTEXT.TabStop = false;
			this.lblLimitTEXT.Text = "LIMIT";
			this.lblLimitTEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLimitTEXT.ToolTipText = null;
			// 
			// pnlChannel4PI
			// 
			this.pnlChannel4PI.BorderDraw = false;
			this.pnlChannel4PI.Controls.Add(this.piAmp4);
			this.pnlChannel4PI.Controls.Add(this.piTuningName4);
			this.pnlChannel4PI.Controls.Add(this.lblChanOut4);
			this.pnlChannel4PI.Controls.Add(this.piXOver4);
			this.pnlChannel4PI.Controls.Add(this.piOutEQ4);
			this.pnlChannel4PI.Controls.Add(this.piInEQ4);
			this.pnlChannel4PI.Controls.Add(this.piOutDelay4);
			this.pnlChannel4PI.Controls.Add(this.piInDelay4);
			this.pnlChannel4PI.Controls.Add(this.piInput4);
			this.pnlChannel4PI.Controls.Add(this.piLimit4);
			this.pnlChannel4PI.Controls.Add(this.lblChanIn4);
			this.pnlChannel4PI.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomDefault;
			this.pnlChannel4PI.ConvertToCustomDelegate = null;
			this.pnlChannel4PI.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlChannel4PI.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlChannel4PI.Location = new System.Drawing.Point(45, 186);
			this.pnlChannel4PI.Name = "pnlChannel4PI";
			this.pnlChannel4PI.Size = new System.Drawing.Size(468, 30);
			this.pnlChannel4PI.TabIndex = 159;
			// 
			// piAmp4
			// 
			this.piAmp4.AllowDrop = true;
			this.piAmp4.BackColor = System.Drawing.Color.Transparent;
			this.piAmp4.BackgroundImage = global::RalbeLor.Properties.Resources.piAmp;
			this.piAmp4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piAmp4.BackgroundImageON = global::RalbeLor.Properties.Resources.piAmpON;
			this.piAmp4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piAmp4.Location = new System.Drawing.Point(270, 2);
			this.piAmp4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piAmp4.ManualOverrideAlert = false;
			this.piAmp4.Name = "piAmp4";
			this.piAmp4.Size = new System.Drawing.Size(26, 27);
			this.piAmp4.TabIndex = 158;
			this.piAmp4.Tag = "4";
			this.piAmp4.TextDisplay = null;
			this.piAmp4.ToolTipText = null;
			this.piAmp4.DoubleClick += new System.EventHandler(this.Amp_DoubleClick);
			// 
			// piTuningName4
			// 
			this.piTuningName4.AllowDrop = true;
			this.piTuningName4.BackColor = System.Drawing.Color.Transparent;
			this.piTuningName4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("piTuningName4.BackgroundImage")));
			this.piTuningName4.BackgroundImageLOCKED = ((System.Drawing.Image)(resources.GetObject("piTuningName4.BackgroundImageLOCKED")));
			this.piTuningName4.BackgroundImageON = ((System.Drawing.Image)(resources.GetObject("piTuningName4.BackgroundImageON")));
			this.piTuningName4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piTuningName4.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.piTuningName4.Location = new System.Drawing.Point(302, 2);
			this.piTuningName4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piTuningName4.ManualOverrideAlert = false;
			this.piTuningName4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.piTuningName4.Name = "piTuningName4";
			this.piTuningName4.Size = new System.Drawing.Size(108, 27);
			this.piTuningName4.TabIndex = 156;
			this.piTuningName4.Tag = "4";
			this.piTuningName4.TextDisplay = null;
			this.piTuningName4.ToolTipText = null;
			this.piTuningName4.DoubleClick += new System.EventHandler(this.TuningName_DoubleClick);
			// 
			// lblChanOut4
			// 
			this.lblChanOut4.AllowWritableDragDrop = true;
			this.lblChanOut4.DrawControlHalo = false;
			this.lblChanOut4.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChanOut4.ForeColor = System.Drawing.Color.White;
			this.lblChanOut4.Location = new System.Drawing.Point(416, 6);
			this.lblChanOut4.ManualOverrideAlert = false;
			this.lblChanOut4.Name = "lblChanOut4";
			this.lblChanOut4.Size = new System.Drawing.Size(48, 17);
			this.lblChanOut4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChanOut4.TabIndex = 157;
			this.lblChanOut4.TabStop = false;
			this.lblChanOut4.Tag = "4";
			this.lblChanOut4.Text = "4";
			this.lblChanOut4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblChanOut4.ToolTipText = null;
			this.lblChanOut4.DoubleClick += new System.EventHandler(this.SpkrTuning_DoubleClick);
			// 
			// piXOver4
			// 
			this.piXOver4.AllowDrop = true;
			this.piXOver4.BackColor = System.Drawing.Color.Transparent;
			this.piXOver4.BackgroundImage = global::RalbeLor.Properties.Resources.piXOver;
			this.piXOver4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piXOver4.BackgroundImageON = global::RalbeLor.Properties.Resources.piXOverON;
			this.piXOver4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piXOver4.Location = new System.Drawing.Point(133, 2);
			this.piXOver4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piXOver4.ManualOverrideAlert = false;
			this.piXOver4.Name = "piXOver4";
			this.piXOver4.Size = new System.Drawing.Size(26, 27);
			this.piXOver4.TabIndex = 130;
			this.piXOver4.Tag = "4";
			this.piXOver4.TextDisplay = null;
			this.piXOver4.ToolTipText = null;
			this.piXOver4.DoubleClick += new System.EventHandler(this.XOver_DoubleClick);
			// 
			// piOutEQ4
			// 
			this.piOutEQ4.AllowDrop = true;
			this.piOutEQ4.BackColor = System.Drawing.Color.Transparent;
			this.piOutEQ4.BackgroundImage = global::RalbeLor.Properties.Resources.piOutEq;
			this.piOutEQ4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piOutEQ4.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutEqON;
			this.piOutEQ4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piOutEQ4.Location = new System.Drawing.Point(167, 2);
			this.piOutEQ4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piOutEQ4.ManualOverrideAlert = false;
			this.piOutEQ4.Name = "piOutEQ4";
			this.piOutEQ4.Size = new System.Drawing.Size(26, 27);
			this.piOutEQ4.TabIndex = 127;
			this.piOutEQ4.Tag = "4";
			this.piOutEQ4.TextDisplay = null;
			this.piOutEQ4.ToolTipText = null;
			this.piOutEQ4.DoubleClick += new System.EventHandler(this.OutputEQ_DoubleClick);
			// 
			// piInEQ4
			// 
			this.piInEQ4.AllowDrop = true;
			this.piInEQ4.BackColor = System.Drawing.Color.Transparent;
			this.piInEQ4.BackgroundImage = global::RalbeLor.Properties.Resources.piInEq;
			this.piInEQ4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInEQ4.BackgroundImageON = global::RalbeLor.Properties.Resources.piInEqON;
			this.piInEQ4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInEQ4.Location = new System.Drawing.Point(98, 2);
			this.piInEQ4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInEQ4.ManualOverrideAlert = false;
			this.piInEQ4.Name = "piInEQ4";
			this.piInEQ4.Size = new System.Drawing.Size(26, 27);
			this.piInEQ4.TabIndex = 126;
			this.piInEQ4.Tag = "4";
			this.piInEQ4.TextDisplay = null;
			this.piInEQ4.ToolTipText = null;
			this.piInEQ4.DoubleClick += new System.EventHandler(this.InputEQ_DoubleClick);
			// 
			// piOutDelay4
			// 
			this.piOutDelay4.AllowDrop = true;
			this.piOutDelay4.BackColor = System.Drawing.Color.Transparent;
			this.piOutDelay4.BackgroundImage = global::RalbeLor.Properties.Resources.piOutDelay;
			this.piOutDelay4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piOutDelay4.BackgroundImageON = global::RalbeLor.Properties.Resources.piOutDelayON;
			this.piOutDelay4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piOutDelay4.Location = new System.Drawing.Point(201, 2);
			this.piOutDelay4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piOutDelay4.ManualOverrideAlert = false;
			this.piOutDelay4.Name = "piOutDelay4";
			this.piOutDelay4.Size = new System.Drawing.Size(26, 27);
			this.piOutDelay4.TabIndex = 124;
			this.piOutDelay4.Tag = "4";
			this.piOutDelay4.TextDisplay = null;
			this.piOutDelay4.ToolTipText = null;
			this.piOutDelay4.DoubleClick += new System.EventHandler(this.OutputDelay_DoubleClick);
			// 
			// piInDelay4
			// 
			this.piInDelay4.AllowDrop = true;
			this.piInDelay4.BackColor = System.Drawing.Color.Transparent;
			this.piInDelay4.BackgroundImage = global::RalbeLor.Properties.Resources.piInDelay;
			this.piInDelay4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInDelay4.BackgroundImageON = global::RalbeLor.Properties.Resources.piInDelayON;
			this.piInDelay4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInDelay4.Location = new System.Drawing.Point(65, 2);
			this.piInDelay4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInDelay4.ManualOverrideAlert = false;
			this.piInDelay4.Name = "piInDelay4";
			this.piInDelay4.Size = new System.Drawing.Size(26, 27);
			this.piInDelay4.TabIndex = 122;
			this.piInDelay4.Tag = "4";
			this.piInDelay4.TextDisplay = null;
			this.piInDelay4.ToolTipText = null;
			this.piInDelay4.DoubleClick += new System.EventHandler(this.InputDelay_DoubleClick);
			// 
			// piInput4
			// 
			this.piInput4.AllowDrop = true;
			this.piInput4.BackColor = System.Drawing.Color.Transparent;
			this.piInput4.BackgroundImage = global::RalbeLor.Properties.Resources.piInput;
			this.piInput4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piInput4.BackgroundImageON = global::RalbeLor.Properties.Resources.piInputON;
			this.piInput4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piInput4.Location = new System.Drawing.Point(31, 2);
			this.piInput4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piInput4.ManualOverrideAlert = false;
			this.piInput4.Name = "piInput4";
			this.piInput4.Size = new System.Drawing.Size(26, 27);
			this.piInput4.TabIndex = 120;
			this.piInput4.Tag = "4";
			this.piInput4.TextDisplay = null;
			this.piInput4.ToolTipText = null;
			this.piInput4.DoubleClick += new System.EventHandler(this.Input_DoubleClick);
			// 
			// piLimit4
			// 
			this.piLimit4.AllowDrop = true;
			this.piLimit4.BackColor = System.Drawing.Color.Transparent;
			this.piLimit4.BackgroundImage = global::RalbeLor.Properties.Resources.piLimit;
			this.piLimit4.BackgroundImageLOCKED = global::RalbeLor.Properties.Resources.piLocked;
			this.piLimit4.BackgroundImageON = global::RalbeLor.Properties.Resources.piLimitON;
			this.piLimit4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.CustomNone;
			this.piLimit4.Location = new System.Drawing.Point(234, 2);
			this.piLimit4.LockStyle = CyriTix.CrownProgIcon.LockType.None;
			this.piLimit4.ManualOverrideAlert = false;
			this.piLimit4.Name = "piLimit4";
			this.piLimit4.Size = new System.Drawing.Size(26, 27);
			this.piLimit4.TabIndex = 116;
			this.piLimit4.Tag = "4";
			this.piLimit4.TextDisplay = null;
			this.piLimit4.ToolTipText = null;
			this.piLimit4.DoubleClick += new System.EventHandler(this.Limit_DoubleClick);
			// 
			// lblChanIn4
			// 
			this.lblChanIn4.AllowWritableDragDrop = true;
			this.lblChanIn4.DrawControlHalo = false;
			this.lblChanIn4.Font = new System.Drawing.Font("Verdana", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChanIn4.ForeColor = System.Drawing.Color.White;
			this.lblChanIn4.Location = new System.Drawing.Point(0, 6);
			this.lblChanIn4.ManualOverrideAlert = false;
			this.lblChanIn4.Name = "lblChanIn4";
			this.lblChanIn4.Size = new System.Drawing.Size(26, 17);
			this.lblChanIn4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChanIn4.TabIndex = 110;
			this.lblChanIn4.TabStop = false;
			this.lblChanIn4.Text = "4";
			this.lblChanIn4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		}
	}
}
