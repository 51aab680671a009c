/*
 * Lays out part of the DSi2 product form. It finishes output meter 4's LEDs and peak meter, builds
 * output meters 1 and 2, fills the faders panel with its link labels and buttons, and begins
 * btnLink12. Helpers each set every layout property of one kind of control: LayOutOutputMeter
 * fills a strip panel and calls LayOutLed, LayOutMeter and LayOutOutputLeds, while
 * LayOutLinkButton fills four state items through SetStateItem. The channel number, as text,
 * becomes each control's name suffix and its Tag. One resource manager is made per call and handed
 * to each link button.
 */
using System.Drawing;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;

namespace RalbeLor
{
    public partial class ProductFormDSi2
    {
        /// <summary>
        /// Rebuilt (the part is not in the tree) from what the other parts lay out: the rest of
        /// output meter 4, output meters 1 and 2 as channel 3's, the faders' panel with the link
        /// buttons 3+4 and 2+3 and the start of 1+2 (Part4 goes on with it); Tag holds the channel.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductFormDSi2));
            this.gmOutputRMS4.ToolTipText = null;
            LayOutOutputLeds(4, this.ilOutputClip4, this.gmOutputPeak4, this.ilReady4, this.ilLimit4, this.ilThermal4);
            LayOutOutputMeter(2, new Point(32, 22), this.pnlOutputMeter2, this.ilFault2, this.lblIndicator2, this.gmOutputRMS2, this.ilOutputClip2, this.gmOutputPeak2, this.ilReady2, this.ilLimit2, this.ilThermal2);
            LayOutOutputMeter(1, new Point(4, 22), this.pnlOutputMeter1, this.ilFault1, this.lblIndicator1, this.gmOutputRMS1, this.ilOutputClip1, this.gmOutputPeak1, this.ilReady1, this.ilLimit1, this.ilThermal1);
            // 
            // pnlFaders
            // 
            this.pnlFaders.BackColor = System.Drawing.Color.Transparent;
            this.pnlFaders.BorderDraw = false;
            this.pnlFaders.Controls.Add(this.teltaNexLabel1);
            this.pnlFaders.Controls.Add(this.lblLink34Text);
            this.pnlFaders.Controls.Add(this.lblLink23Text);
            this.pnlFaders.Controls.Add(this.lblLink12Text);
            this.pnlFaders.Controls.Add(this.btnLink34);
            this.pnlFaders.Controls.Add(this.btnLink23);
            this.pnlFaders.Controls.Add(this.btnLink12);
            this.pnlFaders.Controls.Add(this.ilLink34);
            this.pnlFaders.Controls.Add(this.ilLink23);
            this.pnlFaders.Controls.Add(this.ilLink12);
            this.pnlFaders.Controls.Add(this.lblLevelTEXT);
            this.pnlFaders.Controls.Add(this.pnlAttenuator4);
            this.pnlFaders.Controls.Add(this.pnlAttenuator3);
            this.pnlFaders.Controls.Add(this.pnlAttenuator2);
            this.pnlFaders.Controls.Add(this.pnlAttenuator1);
            this.pnlFaders.Controls.Add(this.tmInputLevel);
            this.pnlFaders.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            this.pnlFaders.ConvertToCustomDelegate = null;
            this.pnlFaders.GradientColorEnd = System.Drawing.Color.Transparent;
            this.pnlFaders.GradientColorStart = System.Drawing.Color.Transparent;
            this.pnlFaders.Location = new System.Drawing.Point(6, 7);
            this.pnlFaders.Name = "pnlFaders";
            this.pnlFaders.Size = new System.Drawing.Size(140, 290);
            this.pnlFaders.TabIndex = 190;
            LayOutLabel(this.teltaNexLabel1, "teltaNexLabel1", "CHANNEL LINK", new Point(4, 278), new Size(132, 10), 194);
            LayOutLabel(this.lblLink34Text, "lblLink34Text", "3+4", new Point(91, 266), new Size(36, 10), 195);
            LayOutLabel(this.lblLink23Text, "lblLink23Text", "2+3", new Point(48, 266), new Size(36, 10), 196);
            LayOutLabel(this.lblLink12Text, "lblLink12Text", "1+2", new Point(4, 266), new Size(36, 10), 197);
            LayOutLinkButton(resources, this.btnLink34, "btnLink34", new Point(91, 242), 195,
                new StateIndicationItem(), new StateIndicationItem(), new StateIndicationItem(), new StateIndicationItem());
            LayOutLinkButton(resources, this.btnLink23, "btnLink23", new Point(48, 242), 194,
                new StateIndicationItem(), new StateIndicationItem(), new StateIndicationItem(), new StateIndicationItem());
            // 
            // btnLink12 (Part4 goes on with it)
            // 
            TELTANEX.VALRIBEX.Controls.StateIndicationItem stateIndicationItem9 = new TELTANEX.VALRIBEX.Controls.StateIndicationItem();
            this.btnLink12.AllowWritableDragDrop = true;
            this.btnLink12.BackColor = System.Drawing.Color.Transparent;
            this.btnLink12.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
            this.btnLink12.DrawControlHalo = false;
            this.btnLink12.EnableFlashing = false;
            this.btnLink12.FlashInPhase = true;
            SetStateItem(stateIndicationItem9, System.Drawing.Color.Black, null, null, "Flash Off");
            this.btnLink12.FlashOffStateIndicationItem = stateIndicationItem9;
            this.btnLink12.Tag = "1";
        }

        /// <summary>One output meter strip laid out as channel 3's: its panel, fault LED, number, RMS meter and the LEDs.</summary>
        private void LayOutOutputMeter(int ch, Point location, TeltaNexPanel pnl, TeltaNexImgList fault, TeltaNexLabel indicator, TeltaNexSegMeter2 rms,
            TeltaNexImgList clip, TeltaNexSegMeter2 peak, TeltaNexImgList ready, TeltaNexImgList limit, TeltaNexImgList thermal)
        {
            // The channel as text, such as 2 giving "2", becomes the suffix of every child's name
            // and the Tag of the LEDs and meters.
            string tag = ch.ToString();
            pnl.BackColor = System.Drawing.Color.Transparent;
            pnl.BorderDraw = false;
            // The order of these adds sets the children's z-order in the panel, which decides how
            // overlapping controls stack and how the docked indicator is placed.
            pnl.Controls.Add(fault);
            pnl.Controls.Add(indicator);
            pnl.Controls.Add(rms);
            pnl.Controls.Add(clip);
            pnl.Controls.Add(peak);
            pnl.Controls.Add(ready);
            pnl.Controls.Add(limit);
            pnl.Controls.Add(thermal);
            pnl.ConvertToCustomAction = TELTANEX.VALRIBEX.Controls.ControlConvertCustom.None;
            pnl.ConvertToCustomDelegate = null;
            pnl.GradientColorEnd = System.Drawing.Color.Transparent;
            pnl.GradientColorStart = System.Drawing.Color.Transparent;
            pnl.Location = location;
            pnl.Name = "pnlOutputMeter" + tag;
            // The strip is 27 wide and 204 high. Every child below is placed within that box.
            pnl.Size = new System.Drawing.Size(27, 204);
            // Channel 1 gets tab index 206 and channel 2 gets 207.
            pnl.TabIndex = 205 + ch;

            // The fault LED sits at y 165, just above the indicator, and shows red when its value
            // is 1.
            LayOutLed(fault, "ilFault" + tag, tag, 165, 191, Properties.Resources.LED_ON_RED);

            indicator.AllowWritableDragDrop = true;
            // Docking to the bottom overrides the location and width. In the 204-high panel, the
            // 17-high label lands at y 187 (204 - 17), which matches the location given.
            indicator.Dock = DockStyle.Bottom;
            indicator.DrawControlHalo = false;
            indicator.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            indicator.ForeColor = Color.White;
            indicator.Location = new System.Drawing.Point(0, 187);
            indicator.ManualOverrideAlert = false;
            indicator.Name = "lblIndicator" + tag;
            indicator.Size = new System.Drawing.Size(27, 17);
            indicator.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            indicator.TabIndex = 188;
            indicator.TabStop = false;
            indicator.Text = "1";
            indicator.ToolTipText = null;

            // The RMS meter is 20 wide at x 0. ScaleSpace is set after the helper because
            // LayOutMeter does not touch it.
            LayOutMeter(rms, "gmOutputRMS" + tag, tag, 0, 20, 181);
            rms.ScaleSpace = 10;
            // The clip LED, the peak meter and the status LEDs share the same channel tag as the
            // strip.
            LayOutOutputLeds(ch, clip, peak, ready, limit, thermal);
        }

        /// <summary>The clip LED, peak meter and the ready, limit and thermal LEDs of an output meter strip, as channel 3's.</summary>
        private void LayOutOutputLeds(int ch, TeltaNexImgList clip, TeltaNexSegMeter2 peak, TeltaNexImgList ready, TeltaNexImgList limit, TeltaNexImgList thermal)
        {
            string tag = ch.ToString();
            // The clip LED sits at the top (y 0), above the meters that start at y 15.
            LayOutLed(clip, "ilOutputClip" + tag, tag, 0, 183, Properties.Resources.LED_ON_RED);
            // The peak meter is 10 wide at x 18 and shares the RMS meter's y 15 and height 101.
            LayOutMeter(peak, "gmOutputPeak" + tag, tag, 18, 10, 182);
            // Below the meters, which end at y 116, the LEDs stack downward: thermal at 124, limit
            // at 137, ready at 151, then fault at 165.
            LayOutLed(ready, "ilReady" + tag, tag, 151, 187, Properties.Resources.LED_ON_AH);
            // The equation text and the VEQSelection value are set as a matching pair.
            ready.ValueEquation = "Or(P)";
            ready.VEQSelection = Foundation.VEQSelect.OrP;
            LayOutLed(limit, "ilLimit" + tag, tag, 137, 185, Properties.Resources.LED_ON_AH);
            // A null image is passed here because the two-entry array that LayOutLed builds is
            // replaced just below.
            LayOutLed(thermal, "ilThermal" + tag, tag, 124, 184, null);
            // Read as bounds, the four bands run -150 to 25 (off), 25.1 to 79.99, 80 to 99.99
            // (yellow) and 100 to 120 (red). A value of 90, for example, shows yellow.
            thermal.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "25", "-150"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_AH, "79.99", "25.1"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_YELLOW, "99.99", "80"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_ON_RED, "120", "100")};
            // As with the ready LED, the equation text and the selection are set as a matching
            // pair.
            thermal.ValueEquation = "Max(P)";
            thermal.VEQSelection = Foundation.VEQSelect.MaxP;
        }

        /// <summary>A 10x10 LED at x 9: off at 0, the given image at 1.</summary>
        private static void LayOutLed(TeltaNexImgList led, string name, string tag, int y, int tabIndex, Image on)
        {
            led.AllowWritableDragDrop = true;
            led.DrawControlHalo = false;
            // X is fixed at 9, so a 10-wide LED spans 9 to 19 and sits near the middle of the
            // 27-wide strip.
            led.Location = new System.Drawing.Point(9, y);
            led.ManualOverrideAlert = false;
            // Two states: value 0 shows the off image and value 1 shows the given image.
            led.MinMaxArray = new TELTANEX.VALRIBEX.Controls.MinMaxImg[] {
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(Properties.Resources.LED_OFF_AH, "0", "0"),
                new TELTANEX.VALRIBEX.Controls.MinMaxImg(on, "1", "1")};
            led.Name = name;
            led.Size = new System.Drawing.Size(10, 10);
            led.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            led.TabIndex = tabIndex;
            led.TabStop = false;
            // The Tag holds the channel text the caller passes.
            led.Tag = tag;
            led.ToolTipText = null;
        }

        /// <summary>An output meter from -40 to 0 at x, 101 high.</summary>
        private static void LayOutMeter(TeltaNexSegMeter2 meter, string name, string tag, int x, int width, int tabIndex)
        {
            meter.AllowWritableDragDrop = true;
            meter.DrawControlHalo = false;
            meter.Font = new System.Drawing.Font("Verdana", 5F);
            // All three level colours are the same blue, so the bar keeps one colour across its
            // range.
            meter.HighColor = System.Drawing.Color.DodgerBlue;
            meter.TeltaNexBorder = 2;
            // Y is fixed at 15 and the height at 101, so every meter spans y 15 to 116. Only x and
            // width differ between the RMS and peak meters.
            meter.Location = new System.Drawing.Point(x, 15);
            meter.LowColor = System.Drawing.Color.DodgerBlue;
            meter.ManualOverrideAlert = false;
            // The scale runs from -40 at the bottom to 0 at the top.
            meter.MaxValue = (double)0;
            meter.MidColor = System.Drawing.Color.DodgerBlue;
            meter.MinValue = (double)-40;
            meter.Name = name;
            meter.PeakColor = System.Drawing.Color.WhiteSmoke;
            meter.Size = new System.Drawing.Size(width, 101);
            meter.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            meter.TabIndex = tabIndex;
            meter.TabStop = false;
            meter.Tag = tag;
            meter.ToolTipText = null;
        }

        /// <summary>
        /// Gives a white, centred 7-point Verdana label its name, text, place, size and tab index.
        /// The four channel-link captions under the buttons are made this way.
        /// </summary>
        private static void LayOutLabel(TeltaNexLabel label, string name, string text, Point location, Size size, int tabIndex)
        {
            label.AllowWritableDragDrop = true;
            label.DrawControlHalo = false;
            label.Font = new System.Drawing.Font("Verdana", 7F);
            label.ForeColor = System.Drawing.Color.White;
            // Link captions share y 266 and width 36, at x 4, 48 and 91, so each one sits under
            // its button, which ends at y 264 (242 + 22).
            label.Location = location;
            label.ManualOverrideAlert = false;
            label.Name = name;
            label.Size = size;
            label.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            label.TabIndex = tabIndex;
            label.TabStop = false;
            label.Text = text;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.ToolTipText = null;
        }

        /// <summary>A link on/off button as btnLink12 (Part4): OFF/ON labels over its backing images.</summary>
        private static void LayOutLinkButton(System.ComponentModel.ComponentResourceManager resources, TeltaNexOnOffButton btn, string name, Point location, int tabIndex,
            StateIndicationItem flashOff, StateIndicationItem flashOn, StateIndicationItem off, StateIndicationItem on)
        {
            // Fills the four given state items and hangs them on the button, with flashing turned
            // off.
            btn.AllowWritableDragDrop = true;
            btn.BackColor = System.Drawing.Color.Transparent;
            btn.BlinkInterval = TELTANEX.VALRIBEX.Controls.TeltaNexOnOffButton.TimerIntervalEnum.Fast;
            btn.DrawControlHalo = false;
            btn.EnableFlashing = false;
            btn.FlashInPhase = true;
            SetStateItem(flashOff, System.Drawing.Color.Black, null, null, "Flash Off");
            btn.FlashOffStateIndicationItem = flashOff;
            // The flash-on, off and on images are looked up under fixed resource keys, so every
            // button made here gets the same three images.
            SetStateItem(flashOn, System.Drawing.Color.Red, (Image)resources.GetObject("stateIndicationItem10.BackingImage"), null, "Flash On");
            btn.FlashOnStateIndicationItem = flashOn;
            btn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold);
            btn.ForeColor = System.Drawing.SystemColors.ControlText;
            btn.Location = location;
            btn.ManualOverrideAlert = false;
            btn.Margin = new System.Windows.Forms.Padding(2);
            btn.Name = name;
            // The off and on items carry the OFF and ON texts drawn over their images, offset by
            // TextOffset.
            SetStateItem(off, System.Drawing.Color.Transparent, (Image)resources.GetObject("stateIndicationItem11.BackingImage"), "OFF", "Off");
            btn.OffStateIndicationItem = off;
            SetStateItem(on, System.Drawing.Color.Transparent, (Image)resources.GetObject("stateIndicationItem12.BackingImage"), "ON", "On");
            btn.OnStateIndicationItem = on;
            btn.Size = new System.Drawing.Size(36, 22);
            // The state-button item is the same object as the on item, not a second one.
            btn.StateButtonIndicationItem = on;
            btn.StateVariableItems = new TELTANEX.VALRIBEX.Controls.StateVariableItem[0];
            btn.TabIndex = tabIndex;
            // The Tag is the second-to-last character of the name. For example, "btnLink34"
            // (length 9) gives Substring(7, 1) = "3", and "btnLink23" gives "2". A name shorter
            // than two characters throws ArgumentOutOfRangeException.
            btn.Tag = name.Substring(name.Length - 2, 1);
            btn.TextOffset = new System.Drawing.Point(7, 4);
            btn.TimerInterval = 0;
            btn.ToolTipText = null;
        }

        /// <summary>
        /// Sets one state item's backing colour, image, label text and state name. Both Can flags,
        /// the WhiteSmoke label colour and the state value "1" are set the same on every item. The
        /// flash items pass a null label.
        /// </summary>
        private static void SetStateItem(StateIndicationItem item, Color backing, Image image, string label, string stateName)
        {
            item.BackingColor = backing;
            item.BackingImage = image;
            item.CanBackingColor = true;
            item.CanBackingImage = true;
            item.LabelColor = System.Drawing.Color.WhiteSmoke;
            item.LabelText = label;
            item.ObsoleteStateValue = "1";
            item.StateName = stateName;
        }
    }
}
