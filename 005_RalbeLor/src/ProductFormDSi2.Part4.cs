/*
 * Configures four channel strips (each a fader, label and mute button), three link indicators and
 * surrounding panels.
 */
namespace RalbeLor {
    public partial class ProductFormDSi2 : CrownCommon.GalneTix, Foundation.Interfaces.IHandleModeChanged<Foundation.Interfaces.IModeEnteredMessage> {
        
        /// <summary>
        /// Each fader is set with SVMin -80, SVMax 0 and Increment 0.5.
        /// </summary>
        private void InitializeComponentPart4()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RalbeLor.ProductFormDSi2));
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem10 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem11 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem12 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg1 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
			TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg2 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
			TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg3 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
			TELTANEX.VALRIBEX.Controls.MinMaxImg minMaxImg4 = new TELTANEX.VALRIBEX.Controls.MinMaxImg();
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
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem21 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem22 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem23 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem24 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem25 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem26 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem27 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem28 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
			
			// 
			// btnLink12
			// 
			stateIndicationItem10.BackingColor = System.Drawing.Color.Red;
			stateIndicationItem10.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem10.BackingImage")));
			stateIndicationItem10.CanBackingColor = true;
			stateIndicationItem10.CanBackingImage = true;
			stateIndicationItem10.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem10.LabelText = null;
			stateIndicationItem10.ObsoleteStateValue = "1";
			stateIndicationItem10.StateName = "Flash On";
			this.btnLink12.FlashOnStateIndicationItem = stateIndicationItem10;
			this.btnLink12.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
			this.btnLink12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnLink12.Location = new System.Drawing.Point(4, 242);
			this.btnLink12.ManualOverrideAlert = false;
			this.btnLink12.Margin = new System.Windows.Forms.Padding(2);
			this.btnLink12.Name = "btnLink12";
			stateIndicationItem11.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem11.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem11.BackingImage")));
			stateIndicationItem11.CanBackingColor = true;
			stateIndicationItem11.CanBackingImage = true;
			stateIndicationItem11.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem11.LabelText = "OFF";
			stateIndicationItem11.ObsoleteStateValue = "1";
			stateIndicationItem11.StateName = "Off";
			this.btnLink12.OffStateIndicationItem = stateIndicationItem11;
			stateIndicationItem12.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem12.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem12.BackingImage")));
			stateIndicationItem12.CanBackingColor = true;
			stateIndicationItem12.CanBackingImage = true;
			stateIndicationItem12.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem12.LabelText = "ON";
			stateIndicationItem12.ObsoleteStateValue = "1";
			stateIndicationItem12.StateName = "On";
			this.btnLink12.OnStateIndicationItem = stateIndicationItem12;
			this.btnLink12.Size = new System.Drawing.Size(36, 22);
			this.btnLink12.StateButtonIndicationItem = stateIndicationItem12;
			this.btnLink12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.btnLink12.TabIndex = 193;
			this.btnLink12.TextOffset = new System.Drawing.Point(7, 4);
			this.btnLink12.TimerInterval = 0;
			this.btnLink12.ToolTipText = null;
			
			// 
			// ilLink34
			// 
			this.ilLink34.AllowWritableDragDrop = true;
			this.ilLink34.DrawControlHalo = false;
			this.ilLink34.Location = new System.Drawing.Point(105, 222);
			this.ilLink34.ManualOverrideAlert = false;
			this.ilLink34.Margin = new System.Windows.Forms.Padding(2);
			minMaxImg1.Image = global::RalbeLor.Properties.Resources.Blank;
			minMaxImg1.MaxString = "No Link";
			minMaxImg1.MinString = "No Link";
			minMaxImg2.Image = global::RalbeLor.Properties.Resources.Link;
			minMaxImg2.MaxString = "Link Ch 3+4";
			minMaxImg2.MinString = "Link Ch 3+4";
			this.ilLink34.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg1,
        minMaxImg2};
			this.ilLink34.Name = "ilLink34";
			this.ilLink34.Size = new System.Drawing.Size(12, 12);
			this.ilLink34.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.ilLink34.TabIndex = 192;
			this.ilLink34.TabStop = false;
			this.ilLink34.ToolTipText = null;
			
			// 
			// ilLink23
			// 
			this.ilLink23.AllowWritableDragDrop = true;
			this.ilLink23.DrawControlHalo = false;
			this.ilLink23.Location = new System.Drawing.Point(62, 222);
			this.ilLink23.ManualOverrideAlert = false;
			this.ilLink23.Margin = new System.Windows.Forms.Padding(2);
			minMaxImg3.Image = global::RalbeLor.Properties.Resources.Blank;
			minMaxImg3.MaxString = "No Link";
			minMaxImg3.MinString = "No Link";
			minMaxImg4.Image = global::RalbeLor.Properties.Resources.Link;
			minMaxImg4.MaxString = "Link Ch 2+3";
			minMaxImg4.MinString = "Link Ch 2+3";
			this.ilLink23.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg3,
        minMaxImg4};
			this.ilLink23.Name = "ilLink23";
			this.ilLink23.Size = new System.Drawing.Size(12, 12);
			this.ilLink23.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.ilLink23.TabIndex = 191;
			this.ilLink23.TabStop = false;
			this.ilLink23.ToolTipText = null;
			
			// 
			// ilLink12
			// 
			this.ilLink12.AllowWritableDragDrop = true;
			this.ilLink12.DrawControlHalo = false;
			this.ilLink12.Location = new System.Drawing.Point(18, 222);
			this.ilLink12.ManualOverrideAlert = false;
			this.ilLink12.Margin = new System.Windows.Forms.Padding(2);
			minMaxImg5.Image = global::RalbeLor.Properties.Resources.Blank;
			minMaxImg5.MaxString = "No Link";
			minMaxImg5.MinString = "No Link";
			minMaxImg6.Image = global::RalbeLor.Properties.Resources.Link;
			minMaxImg6.MaxString = "Link Ch 1+2";
			minMaxImg6.MinString = "Link Ch 1+2";
			this.ilLink12.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
        minMaxImg5,
        minMaxImg6};
			this.ilLink12.Name = "ilLink12";
			this.ilLink12.Size = new System.Drawing.Size(12, 12);
			this.ilLink12.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.ilLink12.TabIndex = 190;
			this.ilLink12.TabStop = false;
			this.ilLink12.ToolTipText = null;
			
			// 
			// lblLevelTEXT
			// 
			this.lblLevelTEXT.AllowWritableDragDrop = true;
			this.lblLevelTEXT.DrawControlHalo = false;
			this.lblLevelTEXT.Font = new System.Drawing.Font("Verdana", 7F);
			this.lblLevelTEXT.ForeColor = System.Drawing.Color.White;
			this.lblLevelTEXT.Location = new System.Drawing.Point(50, 14);
			this.lblLevelTEXT.ManualOverrideAlert = false;
			this.lblLevelTEXT.Name = "lblLevelTEXT";
			this.lblLevelTEXT.Size = new System.Drawing.Size(38, 10);
			this.lblLevelTEXT.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblLevelTEXT.TabIndex = 3;
			this.lblLevelTEXT.TabStop = false;
			this.lblLevelTEXT.Text = "LEVEL";
			this.lblLevelTEXT.ToolTipText = null;
			
			// 
			// pnlAttenuator4
			// 
			this.pnlAttenuator4.BorderDraw = false;
			this.pnlAttenuator4.Controls.Add(this.slFader4);
			this.pnlAttenuator4.Controls.Add(this.lblChannel4);
			this.pnlAttenuator4.Controls.Add(this.btnMute4);
			this.pnlAttenuator4.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NoAction;
			this.pnlAttenuator4.ConvertToCustomDelegate = null;
			this.pnlAttenuator4.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlAttenuator4.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlAttenuator4.Location = new System.Drawing.Point(114, 0);
			this.pnlAttenuator4.Name = "pnlAttenuator4";
			this.pnlAttenuator4.Size = new System.Drawing.Size(25, 220);
			this.pnlAttenuator4.TabIndex = 183;
			
			// 
			// slFader4
			// 
			this.slFader4.AllowWritableDragDrop = true;
			this.slFader4.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader4.AutoValueLocation")));
			this.slFader4.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader4.BumpDnImage")));
			this.slFader4.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader4.BumpDnPImage")));
			this.slFader4.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.Center;
			this.slFader4.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader4.BumpUpImage")));
			this.slFader4.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader4.BumpUpPImage")));
			this.slFader4.ChannelColor = System.Drawing.Color.DimGray;
			this.slFader4.ChannelEnd = 0.8695652F;
			this.slFader4.ChannelStart = 0.1376812F;
			this.slFader4.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.Single;
			this.slFader4.ChannelWidth = 3F;
			this.slFader4.DisplayPopupValue = true;
			this.slFader4.DisplayTicks = false;
			this.slFader4.DrawControlHalo = false;
			this.slFader4.FaderCapBias = new System.Drawing.Point(1, 0);
			this.slFader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.slFader4.Format = "0.0";
			this.slFader4.Increment = 0.5D;
			this.slFader4.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Text;
			this.slFader4.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader4.KnobImage")));
			this.slFader4.KnobSize = new System.Drawing.Size(15, 25);
			this.slFader4.Location = new System.Drawing.Point(0, 18);
			this.slFader4.ManualOverrideAlert = false;
			this.slFader4.Name = "slFader4";
			this.slFader4.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
			this.slFader4.RelativePos = 0.5D;
			this.slFader4.Run = 190;
			this.slFader4.Size = new System.Drawing.Size(24, 177);
			this.slFader4.Span = 24;
			this.slFader4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.slFader4.SVMax = "0";
			this.slFader4.SVMin = "-80";
			this.slFader4.TabIndex = 20;
			this.slFader4.Tag = "4";
			this.slFader4.TickLabels = false;
			this.slFader4.ToolTipText = null;
			
			// 
			// lblChannel4
			// 
			this.lblChannel4.AllowWritableDragDrop = true;
			this.lblChannel4.DrawControlHalo = false;
			this.lblChannel4.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChannel4.ForeColor = System.Drawing.Color.White;
			this.lblChannel4.Location = new System.Drawing.Point(0, 2);
			this.lblChannel4.ManualOverrideAlert = false;
			this.lblChannel4.Name = "lblChannel4";
			this.lblChannel4.Size = new System.Drawing.Size(25, 14);
			this.lblChannel4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChannel4.TabIndex = 21;
			this.lblChannel4.TabStop = false;
			this.lblChannel4.Text = "1";
			this.lblChannel4.ToolTipText = null;
			
			// 
			// btnMute4
			// 
			this.btnMute4.AllowWritableDragDrop = true;
			this.btnMute4.BackColor = System.Drawing.Color.Transparent;
			this.btnMute4.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
			this.btnMute4.DrawControlHalo = false;
			this.btnMute4.EnableFlashing = false;
			this.btnMute4.FlashInPhase = true;
			stateIndicationItem13.BackingColor = System.Drawing.Color.Black;
			stateIndicationItem13.BackingImage = null;
			stateIndicationItem13.CanBackingColor = true;
			stateIndicationItem13.CanBackingImage = true;
			stateIndicationItem13.LabelColor = System.Drawing.Color.White;
			stateIndicationItem13.LabelText = null;
			stateIndicationItem13.ObsoleteStateValue = "1";
			stateIndicationItem13.StateName = "Flash Off";
			this.btnMute4.FlashOffStateIndicationItem = stateIndicationItem13;
			stateIndicationItem14.BackingColor = System.Drawing.Color.Red;
			stateIndicationItem14.BackingImage = null;
			stateIndicationItem14.CanBackingColor = true;
			stateIndicationItem14.CanBackingImage = true;
			stateIndicationItem14.LabelColor = System.Drawing.Color.White;
			stateIndicationItem14.LabelText = null;
			stateIndicationItem14.ObsoleteStateValue = "1";
			stateIndicationItem14.StateName = "Flash On";
			this.btnMute4.FlashOnStateIndicationItem = stateIndicationItem14;
			this.btnMute4.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
			this.btnMute4.Location = new System.Drawing.Point(2, 200);
			this.btnMute4.ManualOverrideAlert = false;
			this.btnMute4.Name = "btnMute4";
			stateIndicationItem15.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem15.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem15.BackingImage")));
			stateIndicationItem15.CanBackingColor = true;
			stateIndicationItem15.CanBackingImage = true;
			stateIndicationItem15.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem15.LabelText = "M";
			stateIndicationItem15.ObsoleteStateValue = "1";
			stateIndicationItem15.StateName = "Off";
			this.btnMute4.OffStateIndicationItem = stateIndicationItem15;
			stateIndicationItem16.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem16.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem16.BackingImage")));
			stateIndicationItem16.CanBackingColor = true;
			stateIndicationItem16.CanBackingImage = true;
			stateIndicationItem16.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem16.LabelText = "M";
			stateIndicationItem16.ObsoleteStateValue = "1";
			stateIndicationItem16.StateName = "On";
			this.btnMute4.OnStateIndicationItem = stateIndicationItem16;
			this.btnMute4.Size = new System.Drawing.Size(22, 20);
			this.btnMute4.StateButtonIndicationItem = stateIndicationItem16;
			this.btnMute4.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.btnMute4.TabIndex = 22;
			this.btnMute4.Tag = "4";
			this.btnMute4.TextOffset = new System.Drawing.Point(4, 3);
			this.btnMute4.TimerInterval = 0;
			this.btnMute4.ToolTipText = null;
			
			// 
			// pnlAttenuator3
			// 
			this.pnlAttenuator3.BorderDraw = false;
			this.pnlAttenuator3.Controls.Add(this.slFader3);
			this.pnlAttenuator3.Controls.Add(this.lblChannel3);
			this.pnlAttenuator3.Controls.Add(this.btnMute3);
			this.pnlAttenuator3.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NoAction;
			this.pnlAttenuator3.ConvertToCustomDelegate = null;
			this.pnlAttenuator3.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlAttenuator3.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlAttenuator3.Location = new System.Drawing.Point(86, 0);
			this.pnlAttenuator3.Name = "pnlAttenuator3";
			this.pnlAttenuator3.Size = new System.Drawing.Size(25, 220);
			this.pnlAttenuator3.TabIndex = 182;
			
			// 
			// slFader3
			// 
			this.slFader3.AllowWritableDragDrop = true;
			this.slFader3.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader3.AutoValueLocation")));
			this.slFader3.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader3.BumpDnImage")));
			this.slFader3.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader3.BumpDnPImage")));
			this.slFader3.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.Center;
			this.slFader3.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader3.BumpUpImage")));
			this.slFader3.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader3.BumpUpPImage")));
			this.slFader3.ChannelColor = System.Drawing.Color.DimGray;
			this.slFader3.ChannelEnd = 0.8695652F;
			this.slFader3.ChannelStart = 0.1376812F;
			this.slFader3.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.Single;
			this.slFader3.ChannelWidth = 3F;
			this.slFader3.DisplayPopupValue = true;
			this.slFader3.DisplayTicks = false;
			this.slFader3.DrawControlHalo = false;
			this.slFader3.FaderCapBias = new System.Drawing.Point(1, 0);
			this.slFader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.slFader3.Format = "0.0";
			this.slFader3.Increment = 0.5D;
			this.slFader3.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Text;
			this.slFader3.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader3.KnobImage")));
			this.slFader3.KnobSize = new System.Drawing.Size(15, 25);
			this.slFader3.Location = new System.Drawing.Point(0, 18);
			this.slFader3.ManualOverrideAlert = false;
			this.slFader3.Name = "slFader3";
			this.slFader3.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
			this.slFader3.RelativePos = 0.5D;
			this.slFader3.Run = 190;
			this.slFader3.Size = new System.Drawing.Size(24, 177);
			this.slFader3.Span = 24;
			this.slFader3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.slFader3.SVMax = "0";
			this.slFader3.SVMin = "-80";
			this.slFader3.TabIndex = 20;
			this.slFader3.Tag = "3";
			this.slFader3.TickLabels = false;
			this.slFader3.ToolTipText = null;
			
			// 
			// lblChannel3
			// 
			this.lblChannel3.AllowWritableDragDrop = true;
			this.lblChannel3.DrawControlHalo = false;
			this.lblChannel3.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChannel3.ForeColor = System.Drawing.Color.White;
			this.lblChannel3.Location = new System.Drawing.Point(0, 2);
			this.lblChannel3.ManualOverrideAlert = false;
			this.lblChannel3.Name = "lblChannel3";
			this.lblChannel3.Size = new System.Drawing.Size(25, 14);
			this.lblChannel3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChannel3.TabIndex = 21;
			this.lblChannel3.TabStop = false;
			this.lblChannel3.Text = "1";
			this.lblChannel3.ToolTipText = null;
			
			// 
			// btnMute3
			// 
			this.btnMute3.AllowWritableDragDrop = true;
			this.btnMute3.BackColor = System.Drawing.Color.Transparent;
			this.btnMute3.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
			this.btnMute3.DrawControlHalo = false;
			this.btnMute3.EnableFlashing = false;
			this.btnMute3.FlashInPhase = true;
			stateIndicationItem17.BackingColor = System.Drawing.Color.Black;
			stateIndicationItem17.BackingImage = null;
			stateIndicationItem17.CanBackingColor = true;
			stateIndicationItem17.CanBackingImage = true;
			stateIndicationItem17.LabelColor = System.Drawing.Color.White;
			stateIndicationItem17.LabelText = null;
			stateIndicationItem17.ObsoleteStateValue = "1";
			stateIndicationItem17.StateName = "Flash Off";
			this.btnMute3.FlashOffStateIndicationItem = stateIndicationItem17;
			stateIndicationItem18.BackingColor = System.Drawing.Color.Red;
			stateIndicationItem18.BackingImage = null;
			stateIndicationItem18.CanBackingColor = true;
			stateIndicationItem18.CanBackingImage = true;
			stateIndicationItem18.LabelColor = System.Drawing.Color.White;
			stateIndicationItem18.LabelText = null;
			stateIndicationItem18.ObsoleteStateValue = "1";
			stateIndicationItem18.StateName = "Flash On";
			this.btnMute3.FlashOnStateIndicationItem = stateIndicationItem18;
			this.btnMute3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
			this.btnMute3.Location = new System.Drawing.Point(2, 200);
			this.btnMute3.ManualOverrideAlert = false;
			this.btnMute3.Name = "btnMute3";
			stateIndicationItem19.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem19.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem19.BackingImage")));
			stateIndicationItem19.CanBackingColor = true;
			stateIndicationItem19.CanBackingImage = true;
			stateIndicationItem19.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem19.LabelText = "M";
			stateIndicationItem19.ObsoleteStateValue = "1";
			stateIndicationItem19.StateName = "Off";
			this.btnMute3.OffStateIndicationItem = stateIndicationItem19;
			stateIndicationItem20.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem20.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem20.BackingImage")));
			stateIndicationItem20.CanBackingColor = true;
			stateIndicationItem20.CanBackingImage = true;
			stateIndicationItem20.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem20.LabelText = "M";
			stateIndicationItem20.ObsoleteStateValue = "1";
			stateIndicationItem20.StateName = "On";
			this.btnMute3.OnStateIndicationItem = stateIndicationItem20;
			this.btnMute3.Size = new System.Drawing.Size(22, 20);
			this.btnMute3.StateButtonIndicationItem = stateIndicationItem20;
			this.btnMute3.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.btnMute3.TabIndex = 22;
			this.btnMute3.Tag = "3";
			this.btnMute3.TextOffset = new System.Drawing.Point(4, 3);
			this.btnMute3.TimerInterval = 0;
			this.btnMute3.ToolTipText = null;
			
			// 
			// pnlAttenuator2
			// 
			this.pnlAttenuator2.BorderDraw = false;
			this.pnlAttenuator2.Controls.Add(this.slFader2);
			this.pnlAttenuator2.Controls.Add(this.lblChannel2);
			this.pnlAttenuator2.Controls.Add(this.btnMute2);
			this.pnlAttenuator2.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NoAction;
			this.pnlAttenuator2.ConvertToCustomDelegate = null;
			this.pnlAttenuator2.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlAttenuator2.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlAttenuator2.Location = new System.Drawing.Point(25, 0);
			this.pnlAttenuator2.Name = "pnlAttenuator2";
			this.pnlAttenuator2.Size = new System.Drawing.Size(25, 220);
			this.pnlAttenuator2.TabIndex = 181;
			
			// 
			// slFader2
			// 
			this.slFader2.AllowWritableDragDrop = true;
			this.slFader2.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader2.AutoValueLocation")));
			this.slFader2.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpDnImage")));
			this.slFader2.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpDnPImage")));
			this.slFader2.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.Center;
			this.slFader2.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpUpImage")));
			this.slFader2.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader2.BumpUpPImage")));
			this.slFader2.ChannelColor = System.Drawing.Color.DimGray;
			this.slFader2.ChannelEnd = 0.8695652F;
			this.slFader2.ChannelStart = 0.1376812F;
			this.slFader2.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.Single;
			this.slFader2.ChannelWidth = 3F;
			this.slFader2.DisplayPopupValue = true;
			this.slFader2.DisplayTicks = false;
			this.slFader2.DrawControlHalo = false;
			this.slFader2.FaderCapBias = new System.Drawing.Point(1, 0);
			this.slFader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.slFader2.Format = "0.0";
			this.slFader2.Increment = 0.5D;
			this.slFader2.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Text;
			this.slFader2.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader2.KnobImage")));
			this.slFader2.KnobSize = new System.Drawing.Size(15, 25);
			this.slFader2.Location = new System.Drawing.Point(0, 18);
			this.slFader2.ManualOverrideAlert = false;
			this.slFader2.Name = "slFader2";
			this.slFader2.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
			this.slFader2.RelativePos = 0.5D;
			this.slFader2.Run = 190;
			this.slFader2.Size = new System.Drawing.Size(24, 177);
			this.slFader2.Span = 24;
			this.slFader2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.slFader2.SVMax = "0";
			this.slFader2.SVMin = "-80";
			this.slFader2.TabIndex = 20;
			this.slFader2.Tag = "2";
			this.slFader2.TickLabels = false;
			this.slFader2.ToolTipText = null;
			
			// 
			// lblChannel2
			// 
			this.lblChannel2.AllowWritableDragDrop = true;
			this.lblChannel2.DrawControlHalo = false;
			this.lblChannel2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChannel2.ForeColor = System.Drawing.Color.White;
			this.lblChannel2.Location = new System.Drawing.Point(0, 2);
			this.lblChannel2.ManualOverrideAlert = false;
			this.lblChannel2.Name = "lblChannel2";
			this.lblChannel2.Size = new System.Drawing.Size(25, 14);
			this.lblChannel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChannel2.TabIndex = 21;
			this.lblChannel2.TabStop = false;
			this.lblChannel2.Text = "1";
			this.lblChannel2.ToolTipText = null;
			
			// 
			// btnMute2
			// 
			this.btnMute2.AllowWritableDragDrop = true;
			this.btnMute2.BackColor = System.Drawing.Color.Transparent;
			this.btnMute2.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
			this.btnMute2.DrawControlHalo = false;
			this.btnMute2.EnableFlashing = false;
			this.btnMute2.FlashInPhase = true;
			stateIndicationItem21.BackingColor = System.Drawing.Color.Black;
			stateIndicationItem21.BackingImage = null;
			stateIndicationItem21.CanBackingColor = true;
			stateIndicationItem21.CanBackingImage = true;
			stateIndicationItem21.LabelColor = System.Drawing.Color.White;
			stateIndicationItem21.LabelText = null;
			stateIndicationItem21.ObsoleteStateValue = "1";
			stateIndicationItem21.StateName = "Flash Off";
			this.btnMute2.FlashOffStateIndicationItem = stateIndicationItem21;
			stateIndicationItem22.BackingColor = System.Drawing.Color.Red;
			stateIndicationItem22.BackingImage = null;
			stateIndicationItem22.CanBackingColor = true;
			stateIndicationItem22.CanBackingImage = true;
			stateIndicationItem22.LabelColor = System.Drawing.Color.White;
			stateIndicationItem22.LabelText = null;
			stateIndicationItem22.ObsoleteStateValue = "1";
			stateIndicationItem22.StateName = "Flash On";
			this.btnMute2.FlashOnStateIndicationItem = stateIndicationItem22;
			this.btnMute2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
			this.btnMute2.Location = new System.Drawing.Point(2, 200);
			this.btnMute2.ManualOverrideAlert = false;
			this.btnMute2.Name = "btnMute2";
			stateIndicationItem23.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem23.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem23.BackingImage")));
			stateIndicationItem23.CanBackingColor = true;
			stateIndicationItem23.CanBackingImage = true;
			stateIndicationItem23.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem23.LabelText = "M";
			stateIndicationItem23.ObsoleteStateValue = "1";
			stateIndicationItem23.StateName = "Off";
			this.btnMute2.OffStateIndicationItem = stateIndicationItem23;
			stateIndicationItem24.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem24.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem24.BackingImage")));
			stateIndicationItem24.CanBackingColor = true;
			stateIndicationItem24.CanBackingImage = true;
			stateIndicationItem24.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem24.LabelText = "M";
			stateIndicationItem24.ObsoleteStateValue = "1";
			stateIndicationItem24.StateName = "On";
			this.btnMute2.OnStateIndicationItem = stateIndicationItem24;
			this.btnMute2.Size = new System.Drawing.Size(22, 20);
			this.btnMute2.StateButtonIndicationItem = stateIndicationItem24;
			this.btnMute2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.btnMute2.TabIndex = 22;
			this.btnMute2.Tag = "2";
			this.btnMute2.TextOffset = new System.Drawing.Point(4, 3);
			this.btnMute2.TimerInterval = 0;
			this.btnMute2.ToolTipText = null;
			
			// 
			// pnlAttenuator1
			// 
			this.pnlAttenuator1.BorderDraw = false;
			this.pnlAttenuator1.Controls.Add(this.slFader1);
			this.pnlAttenuator1.Controls.Add(this.lblChannel1);
			this.pnlAttenuator1.Controls.Add(this.btnMute1);
			this.pnlAttenuator1.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NoAction;
			this.pnlAttenuator1.ConvertToCustomDelegate = null;
			this.pnlAttenuator1.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlAttenuator1.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlAttenuator1.Location = new System.Drawing.Point(0, 0);
			this.pnlAttenuator1.Name = "pnlAttenuator1";
			this.pnlAttenuator1.Size = new System.Drawing.Size(25, 220);
			this.pnlAttenuator1.TabIndex = 180;
			
			// 
			// slFader1
			// 
			this.slFader1.AllowWritableDragDrop = true;
			this.slFader1.AutoValueLocation = ((System.Drawing.PointF)(resources.GetObject("slFader1.AutoValueLocation")));
			this.slFader1.BumpDnImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpDnImage")));
			this.slFader1.BumpDnPImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpDnPImage")));
			this.slFader1.BumpLocV = TELTANEX.VALRIBEX.Controls.BumpLocationV.Center;
			this.slFader1.BumpUpImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpUpImage")));
			this.slFader1.BumpUpPImage = ((System.Drawing.Image)(resources.GetObject("slFader1.BumpUpPImage")));
			this.slFader1.ChannelColor = System.Drawing.Color.DimGray;
			this.slFader1.ChannelEnd = 0.8695652F;
			this.slFader1.ChannelStart = 0.1376812F;
			this.slFader1.ChannelStyle = TELTANEX.VALRIBEX.Controls.channelStyle.Single;
			this.slFader1.ChannelWidth = 3F;
			this.slFader1.DisplayPopupValue = true;
			this.slFader1.DisplayTicks = false;
			this.slFader1.DrawControlHalo = false;
			this.slFader1.FaderCapBias = new System.Drawing.Point(1, 0);
			this.slFader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.slFader1.Format = "0.0";
			this.slFader1.Increment = 0.5D;
			this.slFader1.InterfaceType = TELTANEX.VALRIBEX.Controls.BumpInterface.Text;
			this.slFader1.KnobImage = ((System.Drawing.Image)(resources.GetObject("slFader1.KnobImage")));
			this.slFader1.KnobSize = new System.Drawing.Size(15, 25);
			this.slFader1.Location = new System.Drawing.Point(0, 18);
			this.slFader1.ManualOverrideAlert = false;
			this.slFader1.Name = "slFader1";
			this.slFader1.Orientation = TELTANEX.VALRIBEX.Controls.SliderOrientation.Vertical;
			this.slFader1.RelativePos = 0.5D;
			this.slFader1.Run = 190;
			this.slFader1.Size = new System.Drawing.Size(24, 177);
			this.slFader1.Span = 24;
			this.slFader1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.slFader1.SVMax = "0";
			this.slFader1.SVMin = "-80";
			this.slFader1.TabIndex = 20;
			this.slFader1.Tag = "1";
			this.slFader1.TickLabels = false;
			this.slFader1.ToolTipText = null;
			
			// 
			// lblChannel1
			// 
			this.lblChannel1.AllowWritableDragDrop = true;
			this.lblChannel1.DrawControlHalo = false;
			this.lblChannel1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChannel1.ForeColor = System.Drawing.Color.White;
			this.lblChannel1.Location = new System.Drawing.Point(0, 2);
			this.lblChannel1.ManualOverrideAlert = false;
			this.lblChannel1.Name = "lblChannel1";
			this.lblChannel1.Size = new System.Drawing.Size(25, 14);
			this.lblChannel1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.lblChannel1.TabIndex = 21;
			this.lblChannel1.TabStop = false;
			this.lblChannel1.Text = "1";
			this.lblChannel1.ToolTipText = null;
			
			// 
			// btnMute1
			// 
			this.btnMute1.AllowWritableDragDrop = true;
			this.btnMute1.BackColor = System.Drawing.Color.Transparent;
			this.btnMute1.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
			this.btnMute1.DrawControlHalo = false;
			this.btnMute1.EnableFlashing = false;
			this.btnMute1.FlashInPhase = true;
			stateIndicationItem25.BackingColor = System.Drawing.Color.Black;
			stateIndicationItem25.BackingImage = null;
			stateIndicationItem25.CanBackingColor = true;
			stateIndicationItem25.CanBackingImage = true;
			stateIndicationItem25.LabelColor = System.Drawing.Color.White;
			stateIndicationItem25.LabelText = null;
			stateIndicationItem25.ObsoleteStateValue = "1";
			stateIndicationItem25.StateName = "Flash Off";
			this.btnMute1.FlashOffStateIndicationItem = stateIndicationItem25;
			stateIndicationItem26.BackingColor = System.Drawing.Color.Red;
			stateIndicationItem26.BackingImage = null;
			stateIndicationItem26.CanBackingColor = true;
			stateIndicationItem26.CanBackingImage = true;
			stateIndicationItem26.LabelColor = System.Drawing.Color.White;
			stateIndicationItem26.LabelText = null;
			stateIndicationItem26.ObsoleteStateValue = "1";
			stateIndicationItem26.StateName = "Flash On";
			this.btnMute1.FlashOnStateIndicationItem = stateIndicationItem26;
			this.btnMute1.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
			this.btnMute1.Location = new System.Drawing.Point(2, 200);
			this.btnMute1.ManualOverrideAlert = false;
			this.btnMute1.Name = "btnMute1";
			stateIndicationItem27.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem27.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem27.BackingImage")));
			stateIndicationItem27.CanBackingColor = true;
			stateIndicationItem27.CanBackingImage = true;
			stateIndicationItem27.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem27.LabelText = "M";
			stateIndicationItem27.ObsoleteStateValue = "1";
			stateIndicationItem27.StateName = "Off";
			this.btnMute1.OffStateIndicationItem = stateIndicationItem27;
			stateIndicationItem28.BackingColor = System.Drawing.Color.Transparent;
			stateIndicationItem28.BackingImage = ((System.Drawing.Image)(resources.GetObject("stateIndicationItem28.BackingImage")));
			stateIndicationItem28.CanBackingColor = true;
			stateIndicationItem28.CanBackingImage = true;
			stateIndicationItem28.LabelColor = System.Drawing.Color.WhiteSmoke;
			stateIndicationItem28.LabelText = "M";
			stateIndicationItem28.ObsoleteStateValue = "1";
			stateIndicationItem28.StateName = "On";
			this.btnMute1.OnStateIndicationItem = stateIndicationItem28;
			this.btnMute1.Size = new System.Drawing.Size(22, 20);
			this.btnMute1.StateButtonIndicationItem = stateIndicationItem28;
			this.btnMute1.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.btnMute1.TabIndex = 22;
			this.btnMute1.Tag = "1";
			this.btnMute1.TextOffset = new System.Drawing.Point(4, 3);
			this.btnMute1.TimerInterval = 0;
			this.btnMute1.ToolTipText = null;
			
			// 
			// tmInputLevel
			// 
			this.tmInputLevel.Alignment = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickAlignment.Right;
			this.tmInputLevel.DisplayLabels = true;
			this.tmInputLevel.DisplayTicks = true;
			this.tmInputLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tmInputLevel.ForeColor = System.Drawing.Color.White;
			this.tmInputLevel.HighMargin = 0;
			this.tmInputLevel.LabelOffset = 4;
			this.tmInputLevel.LeftMargin = 0;
			this.tmInputLevel.Location = new System.Drawing.Point(47, 45);
			this.tmInputLevel.LowMargin = 0;
			this.tmInputLevel.MajorTickColor = System.Drawing.Color.White;
			this.tmInputLevel.MajorTickCount = 5;
			this.tmInputLevel.MajorTickLength = 8;
			this.tmInputLevel.ManualOverrideAlert = false;
			this.tmInputLevel.MarkerOrientation = TELTANEX.VALRIBEX.Controls.TeltaNexTickMarker.TickOrientation.Vertical;
			this.tmInputLevel.MinorSplit = true;
			this.tmInputLevel.MinorTickColor = System.Drawing.Color.LimeGreen;
			this.tmInputLevel.MinorTickCount = 0;
			this.tmInputLevel.MinorTickLength = 4;
			this.tmInputLevel.Name = "tmInputLevel";
			this.tmInputLevel.RightMargin = 0;
			this.tmInputLevel.Size = new System.Drawing.Size(40, 134);
			this.tmInputLevel.TabIndex = 5;
			this.tmInputLevel.TabStop = false;
			this.tmInputLevel.TickLabels = new string[] {
        "0",
        "-20",
        "-40",
        "-60",
        "-80"};
			this.tmInputLevel.TickThickness = 1;
			this.tmInputLevel.ToolTipText = null;
			
			// 
			// btnCollapse
			// 
			this.btnCollapse.BackColor = System.Drawing.Color.Transparent;
			this.btnCollapse.BackgroundImage = global::RalbeLor.Properties.Resources.btnCollapse_10x29;
			this.btnCollapse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnCollapse.FlatAppearance.BorderSize = 0;
			this.btnCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 54, 77);
			this.btnCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 54, 77);
			this.btnCollapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCollapse.Location = new System.Drawing.Point(1050, 128);
			this.btnCollapse.Name = "btnCollapse";
			this.btnCollapse.Size = new System.Drawing.Size(13, 29);
			this.btnCollapse.TabIndex = 41;
			this.btnCollapse.UseVisualStyleBackColor = false;
			this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
			
			// 
			// pnlNormal
			// 
			this.pnlNormal.BackColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.pnlNormal.BorderDraw = false;
			this.pnlNormal.Controls.Add(this.teltaNexLabel2);
			this.pnlNormal.Controls.Add(this.teltaNexLabelSpeakerTuning);
			this.pnlNormal.Controls.Add(this.pnlPresetSection);
			this.pnlNormal.Controls.Add(this.pnlChannel1PI);
			this.pnlNormal.Controls.Add(this.pnlChannel2PI);
			this.pnlNormal.Controls.Add(this.pnlChannel3PI);
			this.pnlNormal.Controls.Add(this.lblModeTEXT);
			this.pnlNormal.Controls.Add(this.lblOutDelayTEXT);
			this.pnlNormal.Controls.Add(this.lblOutEQTEXT);
			this.pnlNormal.Controls.Add(this.lblXOverTEXT);
			this.pnlNormal.Controls.Add(this.lblInEQTEXT);
			this.pnlNormal.Controls.Add(this.lblInDelayTEXT);
			this.pnlNormal.Controls.Add(this.lblInputTEXT);
			this.pnlNormal.Controls.Add(this.piModeSelect);
			this.pnlNormal.Controls.Add(this.pnlActiveHelp);
			this.pnlNormal.Controls.Add(this.lblLimitTEXT);
			this.pnlNormal.Controls.Add(this.pnlChannel4PI);
			this.pnlNormal.Controls.Add(this.lblBridged2);
			this.pnlNormal.Controls.Add(this.lblBridged4);
			this.pnlNormal.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NoAction;
			this.pnlNormal.ConvertToCustomDelegate = null;
			this.pnlNormal.GradientColorEnd = System.Drawing.Color.Gray;
			this.pnlNormal.GradientColorStart = System.Drawing.Color.DarkGray;
			this.pnlNormal.Location = new System.Drawing.Point(174, 8);
			this.pnlNormal.Name = "pnlNormal";
			this.pnlNormal.Radius = 10;
			this.pnlNormal.Rounded = true;
			this.pnlNormal.Size = new System.Drawing.Size(517, 259);
			this.pnlNormal.TabIndex = 161;
			
			// 
			// teltaNexLabel2
			// 
			this.teltaNexLabel2.AllowWritableDragDrop = true;
			this.teltaNexLabel2.DrawControlHalo = false;
			this.teltaNexLabel2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.teltaNexLabel2.ForeColor = System.Drawing.Color.White;
			this.teltaNexLabel2.Location = new System.Drawing.Point(316, 74);
			this.teltaNexLabel2.ManualOverrideAlert = false;
			this.teltaNexLabel2.Name = "teltaNexLabel2";
			this.teltaNexLabel2.Size = new System.Drawing.Size(32, 10);
			this.teltaNexLabel2.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabel2.TabIndex = 189;
			this.teltaNexLabel2.TabStop = false;
			this.teltaNexLabel2.Text = "CLM";
			this.teltaNexLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabel2.ToolTipText = null;
			
			// 
			// teltaNexLabelSpeakerTuning
			// 
			this.teltaNexLabelSpeakerTuning.AllowWritableDragDrop = true;
			this.teltaNexLabelSpeakerTuning.DrawControlHalo = false;
			this.teltaNexLabelSpeakerTuning.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.teltaNexLabelSpeakerTuning.ForeColor = System.Drawing.Color.White;
			this.teltaNexLabelSpeakerTuning.Location = new System.Drawing.Point(348, 74);
			this.teltaNexLabelSpeakerTuning.ManualOverrideAlert = false;
			this.teltaNexLabelSpeakerTuning.Name = "teltaNexLabelSpeakerTuning";
			this.teltaNexLabelSpeakerTuning.Size = new System.Drawing.Size(128, 10);
			this.teltaNexLabelSpeakerTuning.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
			this.teltaNexLabelSpeakerTuning.TabIndex = 189;
			this.teltaNexLabelSpeakerTuning.TabStop = false;
			this.teltaNexLabelSpeakerTuning.Text = "SPEAKER TUNING";
			this.teltaNexLabelSpeakerTuning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.teltaNexLabelSpeakerTuning.ToolTipText = null;
			
			// 
			// pnlPresetSection
			// 
			this.pnlPresetSection.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.pnlPresetSection.BorderDraw = false;
			this.pnlPresetSection.Controls.Add(this.teltaNexOnOffLabelsButton);
			this.pnlPresetSection.Controls.Add(this.btnSpkrTuning);
			this.pnlPresetSection.Controls.Add(this.btnAmpInfo);
			this.pnlPresetSection.Controls.Add(this.btnSigGen);
			this.pnlPresetSection.Controls.Add(this.lblPresetSelect);
			this.pnlPresetSection.Controls.Add(this.btnPresetStore);
			this.pnlPresetSection.Controls.Add(this.btnPresetRecall);
			this.pnlPresetSection.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.NoAction;
			this.pnlPresetSection.ConvertToCustomDelegate = null;
			this.pnlPresetSection.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.pnlPresetSection.GradientColorEnd = System.Drawing.Color.FromArgb(40, 40, 40);
			this.pnlPresetSection.GradientColorStart = System.Drawing.Color.FromArgb(40, 40, 40);
			this.pnlPresetSection.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.pnlPresetSection.Location = new System.Drawing.Point(6, 7);
			this.pnlPresetSection.Name = "pnlPresetSection";
			this.pnlPresetSection.Radius = 10;
			this.pnlPresetSection.Rounded = true;
			this.pnlPresetSection.Size = new System.Drawing.Size(482, 54);
			this.pnlPresetSection.TabIndex = 188;
			
			// 
			// teltaNexOnOffLabelsButton
			// 
			this.teltaNexOnOffLabelsButton.AllowWritableDragDrop = true;
		}
    }
}
