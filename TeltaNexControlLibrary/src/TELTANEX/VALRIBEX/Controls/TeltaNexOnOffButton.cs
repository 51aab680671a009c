using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// A two-state button bound to a state variable: it is on while the variable holds OnValue;
    /// a click writes OnValue or OffValue (Toggle), or OnValue while pressed (Momentary, Pulse).
    /// </summary>
    public class TeltaNexOnOffButton : TeltaNexSVControl
    {
        /// <summary>Blink interval in milliseconds; each spelling the callers use is an alias.</summary>
        public enum TimerIntervalEnum
        {
            /// <summary>
            /// NONE, INTERVAL_NONE and _none are one value, so BlinkInterval's NONE check stops
            /// blinking for any of them.
            /// </summary>
            NONE = 0,
            INTERVAL_NONE = NONE,
            _none = NONE,
            OneMS = 1,
            Milliseconds125 = 125,
            Fast = Milliseconds125,
            High = Milliseconds125,
            Interval500 = 500,
            Slow = Interval500,
            BlinkPhase_750ms = 750,
            ModMinute = 60000
        }

        private bool _state;
        private bool _flashPhase = true;
        private Timer _blinkTimer;
        private TimerIntervalEnum _blinkInterval;

        public TeltaNexOnOffButton()
        {
            OnStateIndicationItem = new StateIndicationItem { StateName = "On", LabelText = "On", BackingColor = Color.Lime };
            OffStateIndicationItem = new StateIndicationItem { StateName = "Off", LabelText = "Off", BackingColor = Color.Gray };
            OnValue = "1";
            OffValue = "0";
        }

        public ClickAction Action { get; set; }
        public string OnValue { get; set; }
        public string OffValue { get; set; }
        public BumpInterface BumpInterface { get; set; }
        public Color OnColor { get; set; } = Color.Lime;
        public Color OffColor { get; set; } = Color.Gray;
        public StateIndicationItem OnStateIndicationItem { get; set; }
        public StateIndicationItem OffStateIndicationItem { get; set; }
        public StateIndicationItem FlashOnStateIndicationItem { get; set; }
        public StateIndicationItem FlashOffStateIndicationItem { get; set; }
        public StateIndicationItem StateButtonIndicationItem { get; set; }
        public bool EnableFlashing { get; set; }
        public bool FlashInPhase { get; set; }
        public bool EnableTextCentering { get; set; } = true;
        public Point TextOffset { get; set; }
        public int TimerInterval { get; set; }

        public TimerIntervalEnum BlinkInterval
        {
            get { return _blinkInterval; }
            set
            {
                _blinkInterval = value;
                // The old timer is disposed before a new one is made, so setting the interval
                // twice never leaves two timers flipping the phase.
                if (_blinkTimer != null) { _blinkTimer.Dispose(); _blinkTimer = null; }
                if (value == TimerIntervalEnum.NONE) return;
                // The enum value is the tick in milliseconds, e.g. Slow ticks every 500 ms.
                _blinkTimer = new Timer { Interval = (int)value };
                // The phase flips on every tick, but the button repaints only while it is on and
                // flashing.
                _blinkTimer.Tick += (s, e) => { _flashPhase = !_flashPhase; if (EnableFlashing && _state) Invalidate(); };
                _blinkTimer.Start();
            }
        }

        /// <summary>On or off as shown; setting it does not write the variable.</summary>
        public bool State
        {
            get { return _state; }
            set
            {
                // An unchanged state skips the repaint.
                if (_state == value) return;
                _state = value;
                InvalidateEx();
            }
        }

        public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid)
        {
            StateVariable sv = SV;
            // The variable's value decides the shown state; this never writes the variable back.
            if (sv != null) State = IsOnValue(sv);
            base.StateVariableValueChanged(o, svid);
        }

        private bool IsOnValue(StateVariable sv)
        {
            double on;
            // If OnValue parses as a number (invariant culture) and the value is not a string, the
            // unit value is compared numerically, e.g. OnValue "1" matches 1.0. Otherwise the text
            // is compared ordinally and case-sensitively.
            if (double.TryParse(OnValue, NumberStyles.Float, CultureInfo.InvariantCulture, out on) && !(sv.Value is string))
                return sv.ValueToUnitValue(sv.Value) == on;
            return string.Equals(sv.Value is string ? sv.StringValue : sv.GetUnitString(sv.UnitType, null, false), OnValue);
        }

        /// <summary>The user pressed the button: the new state goes to the variable.</summary>
        private void Press(bool on)
        {
            State = on;
            // Without a bound variable only the display changes.
            if (SV != null) SetValue(on ? OnValue : OffValue);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !Enabled) return;
            // A disabled button ignores presses. Toggle flips once per press. Momentary and Pulse
            // write OnValue here and OffValue on release.
            if (Action == ClickAction.Toggle) Press(!_state);
            else if (Action == ClickAction.Momentary || Action == ClickAction.Pulse) Press(true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The release is not checked against Enabled, so a button disabled while held still
            // writes OffValue.
            if (e.Button == MouseButtons.Left && (Action == ClickAction.Momentary || Action == ClickAction.Pulse)) Press(false);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys only toggle; Momentary and Pulse buttons ignore the keyboard.
            if ((e.KeyCode == Keys.Space || e.KeyCode == Keys.Return) && Action == ClickAction.Toggle) Press(!_state);
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            StateIndicationItem si = _state ? OnStateIndicationItem : OffStateIndicationItem;
            // In the phase that differs from FlashInPhase, an on button shows
            // FlashOffStateIndicationItem; an off button never flashes.
            if (_state && EnableFlashing && _flashPhase != FlashInPhase && FlashOffStateIndicationItem != null) si = FlashOffStateIndicationItem;
            // The item's backing colour applies only when it is allowed and set; otherwise OnColor
            // or OffColor is used.
            Color back = si != null && si.CanBackingColor && !si.BackingColor.IsEmpty ? si.BackingColor : _state ? OnColor : OffColor;
            using (Brush b = new SolidBrush(back)) gr.FillRectangle(b, ClientRectangle);
            if (si != null && si.CanBackingImage && si.BackingImage != null) gr.DrawImage(si.BackingImage, ClientRectangle);
            Rectangle r = ClientRectangle;
            // TextOffset shifts the label, e.g. (2, -1) moves it 2 px right and 1 px up.
            r.Offset(TextOffset);
            using (Brush b = new SolidBrush(si != null ? si.LabelColor : ForeColor))
            using (StringFormat f = new StringFormat { Alignment = EnableTextCentering ? StringAlignment.Center : StringAlignment.Near, LineAlignment = StringAlignment.Center })
                gr.DrawString(si != null && si.LabelText != null ? si.LabelText : Text, Font, b, r, f);
        }

        protected override void Dispose(bool disposing)
        {
            // The blink timer belongs to the button and is disposed with it.
            if (disposing && _blinkTimer != null) _blinkTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
