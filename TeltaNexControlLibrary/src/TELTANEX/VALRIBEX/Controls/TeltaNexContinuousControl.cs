/*
 * Maps the bound state variable to a position from 0 to 1 along a channel that runs from
 * ChannelStart to ChannelEnd of the control's length, and maps input back the other way: mouse
 * drags set the position, and the wheel and arrow keys bump the value by Increment. The range is
 * the variable's Min and Max in units, unless Attached has turned SVMin or SVMax into overrides.
 * Draw fills the channel and places the knob at the current position. Vertical is the default, and
 * a subclass that overrides IsVertical lays out the same math horizontally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// Base of sliders: shows the bound variable's position (0..1 of its range) along the
    /// channel between ChannelStart and ChannelEnd; dragging sets the position, the arrow keys and
    /// the wheel bump it by Increment units.
    /// </summary>
    public class TeltaNexContinuousControl : TeltaNexSVControl
    {
        /// <summary>
        /// True from a left press that starts a drag until the next mouse release; mouse moves
        /// change the value only while it is set.
        /// </summary>
        private bool _dragging;

        protected virtual bool IsVertical { get { return true; } }

        public double Increment { get; set; } = 1;
        public string Format { get; set; }
        public BumpInterface InterfaceType { get; set; }
        public double RelativePos { get; set; }
        public float ChannelStart { get; set; } = 0.1f;
        public float ChannelEnd { get; set; } = 0.9f;
        public float ChannelCenter { get; set; } = 0.5f;
        public float ChannelWidth { get; set; } = 4;
        public Color ChannelColor { get; set; } = Color.Black;
        public channelStyle ChannelStyle { get; set; }
        public Image KnobImage { get; set; }
        public object KnobImageInfo { get; set; }
        public Size KnobSize { get; set; } = new Size(16, 8);
        public Image BumpUpImage { get; set; }
        public Image BumpUpPImage { get; set; }
        public Image BumpDnImage { get; set; }
        public Image BumpDnPImage { get; set; }
        public object BumpUpInfo { get; set; }
        public object BumpUpPInfo { get; set; }
        public object BumpDnInfo { get; set; }
        public object BumpDnPInfo { get; set; }
        public bool DisplayTicks { get; set; }
        public bool DisplayPopupValue { get; set; }
        /// <summary>Where the value is written on the fader (the designer's point).</summary>
        public System.Drawing.PointF AutoValueLocation { get; set; }
        public FaderHotSpot ExtendedSensitivity { get; set; }
        public Point FaderCapBias { get; set; }
        public int Run { get; set; }
        public int Span { get; set; }
        public string SVMin { get; set; }
        public string SVMax { get; set; }
        /// <summary>The fader draws labels at its ticks.</summary>
        public bool TickLabels { get; set; }
        public Color MajorTickColor { get; set; } = Color.Black;
        public Color MinorTickColor { get; set; } = Color.Gray;
        public int MajorTickLength { get; set; } = 6;
        public int MinorTickLength { get; set; } = 3;
        public int MinorInterval { get; set; }

        /// <summary>
        /// Channel length in pixels: a vertical control 200 pixels high with the default 0.1 and
        /// 0.9 gives 160.
        /// </summary>
        private float Length { get { return (IsVertical ? Height : Width) * (ChannelEnd - ChannelStart); } }

        /// <summary>
        /// Pixels from the control's edge to the channel start, which is 20 in that example.
        /// </summary>
        private float Offset { get { return (IsVertical ? Height : Width) * ChannelStart; } }

        /// <summary>
        /// Range overrides in units; null means the variable's own limit is used.
        /// </summary>
        private double? _svMin, _svMax;

        /// <summary>Takes SVMin/SVMax (unit strings such as "-80.0dB") as the control's range in place of the variable's own.</summary>
        public void Attached()
        {
            StateVariable sv = SV;
            // The overrides are cached here and not recomputed when read, so this must be called
            // again after SV, SVMin or SVMax changes.
            _svMin = sv != null && !string.IsNullOrEmpty(SVMin) ? sv.UnitStringToUnitValueAttributed(SVMin, sv.UnitType) : (double?)null;
            _svMax = sv != null && !string.IsNullOrEmpty(SVMax) ? sv.UnitStringToUnitValueAttributed(SVMax, sv.UnitType) : (double?)null;
            InvalidateEx();
        }

        private double RangeMin(StateVariable sv) { return _svMin ?? sv.ValueToUnitValue(sv.Min); }
        private double RangeMax(StateVariable sv) { return _svMax ?? sv.ValueToUnitValue(sv.Max); }

        /// <summary>Position of the first bound variable, 0 at the channel start (bottom or left).</summary>
        public double Position
        {
            get
            {
                StateVariable sv = SV;
                if (sv == null) return 0;
                double min = RangeMin(sv), max = RangeMax(sv);
                // The unit value is scaled into the range and clamped: with a range of -80 to 10
                // and a value of -35, the position is 45/90 = 0.5, and a range of zero width gives
                // 0.
                return max == min ? 0 : Math.Max(0, Math.Min(1, (sv.UnitValue - min) / (max - min)));
            }
        }

        private void SetPosition(double pos)
        {
            StateVariable sv = SV;
            if (sv == null) return;
            // Clamping first keeps drags past either channel end at the range limits.
            pos = Math.Max(0, Math.Min(1, pos));
            double min = RangeMin(sv), max = RangeMax(sv);
            SetUnitValue(min + (max - min) * pos);
        }

        private double PositionAt(Point p)
        {
            // A channel of zero or negative length, such as ChannelEnd not above ChannelStart,
            // maps every point to 0.
            if (Length <= 0) return 0;
            // Vertical positions count up from the channel bottom: with offset 20 and length 160,
            // a press at y 100 gives (20+160-100)/160 = 0.5.
            return IsVertical ? (Offset + Length - p.Y) / Length : (p.X - Offset) / Length;
        }

        public void Bump(int steps)
        {
            StateVariable sv = SV;
            if (sv == null) return;
            double min = RangeMin(sv), max = RangeMax(sv);
            // The new value is clamped between the smaller and the larger limit, so a range
            // written high-to-low still bounds it.
            SetUnitValue(Math.Max(Math.Min(min, max), Math.Min(Math.Max(min, max), sv.UnitValue + steps * Increment)));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !Enabled) return;
            // With FaderCap sensitivity only a press on the knob starts a drag; otherwise a press
            // anywhere jumps the value to that spot.
            if (ExtendedSensitivity == FaderHotSpot.FaderCap && !KnobRectangle.Contains(e.Location)) return;
            _dragging = true;
            SetPosition(PositionAt(e.Location));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging) SetPosition(PositionAt(e.Location));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each wheel event bumps by one step in its direction, whatever the size of the delta.
            if (Enabled) Bump(Math.Sign(e.Delta));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // The arrow keys are claimed as input so that they reach OnKeyDown instead of moving
            // focus.
            return keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right) Bump(1);
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Left) Bump(-1);
        }

        /// <summary>Where the fader cap is drawn: at the position, moved by FaderCapBias.</summary>
        private RectangleF KnobRectangle
        {
            get
            {
                // Vertical positions are flipped because screen y grows downwards, so position 1
                // lies at the channel top.
                float along = (float)(Offset + Length * (IsVertical ? 1 - Position : Position));
                float across = (IsVertical ? Width : Height) * ChannelCenter;
                // A horizontal knob swaps the width and height of KnobSize, so one size setting
                // fits across either channel.
                RectangleF knob = IsVertical
                    ? new RectangleF(across - KnobSize.Width / 2f, along - KnobSize.Height / 2f, KnobSize.Width, KnobSize.Height)
                    : new RectangleF(along - KnobSize.Height / 2f, across - KnobSize.Width / 2f, KnobSize.Height, KnobSize.Width);
                knob.Offset(FaderCapBias.X, FaderCapBias.Y);
                return knob;
            }
        }

        public override void Draw(Graphics gr)
        {
            base.Draw(gr);
            float across = (IsVertical ? Width : Height) * ChannelCenter;
            RectangleF channel = IsVertical
                ? new RectangleF(across - ChannelWidth / 2f, Offset, ChannelWidth, Length)
                : new RectangleF(Offset, across - ChannelWidth / 2f, Length, ChannelWidth);
            using (Brush b = new SolidBrush(ChannelColor)) gr.FillRectangle(b, channel);
            RectangleF knob = KnobRectangle;
            // An image knob is stretched to the knob rectangle; otherwise the knob is a plain box
            // in ForeColor, grey when the control is disabled.
            if (KnobImage != null) gr.DrawImage(KnobImage, knob);
            else using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText)) gr.FillRectangle(b, knob);
        }
    }
}
