/*
 * Edits the 27 band values in NAttFr with one vertical slider per band, a value label above it and
 * a band label below. Moving a slider writes NAttFr at once and shifts the other members of any
 * enabled group that contains the band. The _bSet flag keeps Reset and those group moves from
 * re-entering the handler. Reset runs whenever the form becomes visible and after Paste, and the
 * buttons only raise events and hide, so the owner reads NAttFr in its handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    /// <summary>
    /// The per-box graphic EQ: 27 third-octave sliders from -18 to +6 dB, the bottom step (-19)
    /// muting the band. Sliders marked in one of the 8 groups move together. NAttFr holds the
    /// values; Copy keeps them in NAttFr0 and enables Paste; OK, Apply, Cancel, Copy and Paste
    /// are reported through events for the box BoxIndex.
    /// </summary>
    internal class DlgEq : Form
    {
        public event EventHandler OK;
        public event EventHandler Apply;
        public event EventHandler Cancel;
        public event EventHandler EqCopy;
        public event EventHandler EqPaste;

        public sbyte[] NAttFr = new sbyte[27];
        public sbyte[] NAttFr0 = new sbyte[27];
        /// <summary>
        /// A group counts only while its bGroup is set, and then links the bands whose bSlNum entry
        /// is true.
        /// </summary>
        public eqGROUP[] SlGroup = new eqGROUP[8];
        public int BoxIndex;

        private static readonly string[] Bands = { "20", "31", "40", "50", "63", "80", "100", "125", "160", "200", "250", "315", "400", "500",
            "630", "800", "1k", "1.25k", "1.6k", "2k", "2.5k", "3.15k", "4k", "5k", "6.3k", "8k", "10k" };
        private readonly TrackBar[] _sl = new TrackBar[27];
        private readonly Label[] _lblVal = new Label[27];
        private readonly Button _btnPaste;
        private bool _bSet;

        public DlgEq()
        {
            for (int i = 0; i < SlGroup.Length; i++) SlGroup[i] = new eqGROUP();
            Text = "EQ";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(27 * 30 + 16, 250);
            for (int j = 0; j < 27; j++)
            {
                _sl[j] = new TrackBar { Orientation = Orientation.Vertical, Minimum = -19, Maximum = 6, TickFrequency = 3,
                    Location = new Point(8 + 30 * j, 24), Size = new Size(28, 160), Tag = j, TickStyle = TickStyle.None };
                _sl[j].ValueChanged += Slider_ValueChanged;
                _lblVal[j] = new Label { Location = new Point(8 + 30 * j, 6), Size = new Size(30, 14), TextAlign = ContentAlignment.MiddleCenter };
                var lbl = new Label { Text = Bands[j], Location = new Point(6 + 30 * j, 186), Size = new Size(32, 14), TextAlign = ContentAlignment.MiddleCenter };
                Controls.Add(_sl[j]);
                Controls.Add(_lblVal[j]);
                Controls.Add(lbl);
            }
            // 27 columns of 30 px plus margins give a width of 826, so the five 80 px buttons
            // start at 826 - 400 = 426 and end near the right edge.
            int y = ClientSize.Height - 32, x = ClientSize.Width - 5 * 80;
            // Each call places a button at the current x and then advances x by 80, so buttons
            // appear left to right in call order.
            Button Btn(string text, EventHandler click) { var b = new Button { Text = text, Location = new Point(x, y), Size = new Size(74, 24) }; x += 80; b.Click += click; Controls.Add(b); return b; }
            Btn("Copy", (s, e) => { Array.Copy(NAttFr, NAttFr0, 27); BCopy = true; EqCopy?.Invoke(this, EventArgs.Empty); });
            // Reset runs after the EqPaste handlers return, so whatever they wrote into NAttFr is
            // what the sliders then show.
            _btnPaste = Btn("Paste", (s, e) => { EqPaste?.Invoke(this, EventArgs.Empty); Reset(); });
            Btn("Apply", (s, e) => Apply?.Invoke(this, EventArgs.Empty));
            Btn("OK", (s, e) => { OK?.Invoke(this, EventArgs.Empty); Hide(); });
            Btn("Cancel", (s, e) => { Cancel?.Invoke(this, EventArgs.Empty); Hide(); });
            // Paste stays disabled until Copy or the owner sets BCopy.
            _btnPaste.Enabled = false;
            VisibleChanged += (s, e) => { if (Visible) Reset(); };
        }

        /// <summary>Paste is offered once a box's EQ was copied.</summary>
        public bool BCopy
        {
            get => _btnPaste.Enabled;
            set => _btnPaste.Enabled = value;
        }

        /// <summary>Shows NAttFr on the sliders and the box number in the title.</summary>
        public void Reset()
        {
            _bSet = true;
            for (int j = 0; j < 27; j++)
            {
                // Clamped to -19..6 because assigning a TrackBar Value outside its range throws;
                // for example, a stored -25 shows as -19, Off.
                _sl[j].Value = Math.Max(_sl[j].Minimum, Math.Min(_sl[j].Maximum, (int)NAttFr[j]));
                ShowValue(j);
            }
            _bSet = false;
            Text = "EQ - Box " + (BoxIndex + 1);
        }

        private void ShowValue(int j) => _lblVal[j].Text = _sl[j].Value == _sl[j].Minimum ? "Off" : _sl[j].Value.ToString();

        private void Slider_ValueChanged(object sender, EventArgs e)
        {
            if (_bSet) return;
            int j = (int)((TrackBar)sender).Tag;
            // The step is measured against the stored value, not the slider's last position; for
            // example, stored 0 and slider now -3 give a delta of -3.
            int delta = _sl[j].Value - NAttFr[j];
            NAttFr[j] = (sbyte)_sl[j].Value;
            ShowValue(j);
            // Setting the grouped sliders below fires ValueChanged again, which this flag turns
            // into a no-op.
            _bSet = true;
            foreach (eqGROUP g in SlGroup)
            {
                if (!g.bGroup || !g.bSlNum[j]) continue;
                for (int k = 0; k < 27; k++)
                {
                    if (k == j || !g.bSlNum[k]) continue;
                    // Each member is clamped on its own, so group spacing can collapse: with a
                    // delta of -3, a member at -18 reaches -21 and stops at -19, Off. A band
                    // sharing two enabled groups with j is moved twice.
                    int v = Math.Max(_sl[k].Minimum, Math.Min(_sl[k].Maximum, _sl[k].Value + delta));
                    _sl[k].Value = v;
                    NAttFr[k] = (sbyte)v;
                    ShowValue(k);
                }
            }
            _bSet = false;
        }
    }
}
