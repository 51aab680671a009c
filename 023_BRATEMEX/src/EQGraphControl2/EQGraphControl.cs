using System;
using System.Drawing;
using System.Windows.Forms;

namespace EQGraphControl2
{
    /// <summary>
    /// The per-box parametric EQ window: one row per band (enable, type, frequency, gain, Q) and
    /// the summed response drawn above. Edits raise CurveChanged for the band and UpdateGraph;
    /// OK and Cancel raise CloseOK / CloseCancel and hide the window.
    /// </summary>
    public class EQGraphControl : Form
    {
        public delegate void CurveUpdateEventHandler(object sender, CurveUpdateEventArgs args);

        public event CurveUpdateEventHandler CurveChanged;
        public event EventHandler UpdateGraph;
        public event EventHandler LMouseDown;
        public event EventHandler CloseOK;
        public event EventHandler CloseCancel;

        private static readonly string[] Types = { "PEQ", "LPSh1", "LPSh2", "HPSh1", "HPSh2" };
        private readonly filter[] _flt;
        private readonly CheckBox[] _chbEnable;
        private readonly ComboBox[] _cbType;
        private readonly NumericUpDown[] _nudFreq, _nudGain, _nudQ;
        private readonly CheckBox _chbEnableAll;
        private readonly Panel _panelGraph;
        private bool _bFill;

        public EQGraphControl(int count, bool enableAll)
        {
            _flt = new filter[count];
            _chbEnable = new CheckBox[count];
            _cbType = new ComboBox[count];
            _nudFreq = new NumericUpDown[count];
            _nudGain = new NumericUpDown[count];
            _nudQ = new NumericUpDown[count];
            Text = "EQ";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(470, 230 + 28 * count);
            _panelGraph = new Panel { Location = new Point(8, 8), Size = new Size(454, 180), BackColor = Color.White, BorderStyle = BorderStyle.FixedSingle };
            _panelGraph.Paint += PanelGraph_Paint;
            _panelGraph.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) LMouseDown?.Invoke(this, EventArgs.Empty); };
            Controls.Add(_panelGraph);
            _chbEnableAll = new CheckBox { Text = "Enable EQ", Location = new Point(8, 194), Checked = enableAll, AutoSize = true };
            _chbEnableAll.CheckedChanged += (s, e) => { if (!_bFill) { _panelGraph.Invalidate(); UpdateGraph?.Invoke(this, EventArgs.Empty); } };
            Controls.Add(_chbEnableAll);
            for (int i = 0; i < count; i++)
            {
                int y = 220 + 28 * i;
                _chbEnable[i] = new CheckBox { Location = new Point(8, y), Size = new Size(40, 22), Text = (i + 1).ToString(), Tag = i };
                _cbType[i] = new ComboBox { Location = new Point(52, y), Size = new Size(80, 22), DropDownStyle = ComboBoxStyle.DropDownList, Tag = i };
                _cbType[i].Items.AddRange(Types);
                _nudFreq[i] = new NumericUpDown { Location = new Point(140, y), Size = new Size(90, 22), Minimum = 20, Maximum = 20000, Tag = i };
                _nudGain[i] = new NumericUpDown { Location = new Point(238, y), Size = new Size(80, 22), Minimum = -24, Maximum = 24, DecimalPlaces = 1, Increment = 0.5m, Tag = i };
                _nudQ[i] = new NumericUpDown { Location = new Point(326, y), Size = new Size(80, 22), Minimum = 0.1m, Maximum = 16, DecimalPlaces = 2, Increment = 0.1m, Value = 1, Tag = i };
                _chbEnable[i].CheckedChanged += Band_Changed;
                _cbType[i].SelectedIndexChanged += Band_Changed;
                _nudFreq[i].ValueChanged += Band_Changed;
                _nudGain[i].ValueChanged += Band_Changed;
                _nudQ[i].ValueChanged += Band_Changed;
                Controls.AddRange(new Control[] { _chbEnable[i], _cbType[i], _nudFreq[i], _nudGain[i], _nudQ[i] });
            }
            var btnOK = new Button { Text = "OK", Location = new Point(300, ClientSize.Height - 34), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(386, ClientSize.Height - 34), DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => { Hide(); CloseOK?.Invoke(this, EventArgs.Empty); };
            btnCancel.Click += (s, e) => { Hide(); CloseCancel?.Invoke(this, EventArgs.Empty); };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        public void SetTitle(string title) => Text = title;

        public void SetEnableAll(bool enable)
        {
            _bFill = true;
            _chbEnableAll.Checked = enable;
            _bFill = false;
        }

        public bool GetEnableAll() => _chbEnableAll.Checked;

        /// <summary>Shows band n (from 0) with the given values; raises no events.</summary>
        public void updateControls(int n, filter flt)
        {
            _flt[n] = flt;
            _bFill = true;
            _chbEnable[n].Checked = flt.enable;
            _cbType[n].SelectedIndex = Array.IndexOf(Types, flt.type);
            _nudFreq[n].Value = Math.Max(_nudFreq[n].Minimum, Math.Min(_nudFreq[n].Maximum, flt.freq));
            _nudGain[n].Value = (decimal)Math.Max(-24.0, Math.Min(24.0, flt.gain));
            _nudQ[n].Value = (decimal)Math.Max(0.1, Math.Min(16.0, flt.q));
            _bFill = false;
            _panelGraph.Invalidate();
        }

        private void Band_Changed(object sender, EventArgs e)
        {
            if (_bFill) return;
            int n = (int)((Control)sender).Tag;
            _flt[n].enable = _chbEnable[n].Checked;
            if (_cbType[n].SelectedIndex >= 0) _flt[n].type = Types[_cbType[n].SelectedIndex];
            _flt[n].freq = (int)_nudFreq[n].Value;
            _flt[n].gain = (double)_nudGain[n].Value;
            _flt[n].q = (double)_nudQ[n].Value;
            _panelGraph.Invalidate();
            CurveChanged?.Invoke(this, new CurveUpdateEventArgs(n + 1, _flt[n]));
            UpdateGraph?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Sum of the enabled bands in dB at each frequency; gains[i] for freqs[i].</summary>
        public void GetGain(int[] freqs, float[] gains)
        {
            for (int i = 0; i < freqs.Length && i < gains.Length; i++)
                gains[i] = (float)Response(freqs[i]);
        }

        private double Response(double f)
        {
            double sum = 0.0;
            foreach (filter flt in _flt)
                if (flt.enable && flt.type != null) sum += BandGain(flt, f);
            return sum;
        }

        /// <summary>Magnitude in dB of one band at frequency f (RBJ cookbook forms, 48 kHz).</summary>
        private static double BandGain(filter flt, double f)
        {
            const double fs = 48000.0;
            double A = Math.Pow(10.0, flt.gain / 40.0);
            double w0 = 2 * Math.PI * flt.freq / fs, cw = Math.Cos(w0), sw = Math.Sin(w0);
            double b0, b1, b2, a0, a1, a2;
            switch (flt.type)
            {
                case "LPSh1":
                case "HPSh1":
                {
                    // first-order shelf: H(s) = (s + A^2) / (s + 1) low, (A^2 s + 1) / (s + 1) high, bilinear
                    double k = Math.Tan(w0 / 2), g = A * A;
                    if (flt.type == "LPSh1") { b0 = k * g + 1; b1 = k * g - 1; a0 = k + 1; a1 = k - 1; }
                    else { b0 = g + k; b1 = k - g; a0 = 1 + k; a1 = k - 1; }
                    b2 = a2 = 0;
                    break;
                }
                case "LPSh2":
                case "HPSh2":
                {
                    double alpha = sw / 2 * Math.Sqrt((A + 1 / A) * (1 / Math.Max(flt.slope, 0.1) - 1) + 2);
                    double sA = 2 * Math.Sqrt(A) * alpha, s = flt.type == "LPSh2" ? 1 : -1;
                    b0 = A * ((A + 1) - s * (A - 1) * cw + sA);
                    b1 = 2 * s * A * ((A - 1) - s * (A + 1) * cw);
                    b2 = A * ((A + 1) - s * (A - 1) * cw - sA);
                    a0 = (A + 1) + s * (A - 1) * cw + sA;
                    a1 = -2 * s * ((A - 1) + s * (A + 1) * cw);
                    a2 = (A + 1) + s * (A - 1) * cw - sA;
                    break;
                }
                default:
                {
                    double alpha = sw / (2 * Math.Max(flt.q, 0.01));
                    b0 = 1 + alpha * A; b1 = -2 * cw; b2 = 1 - alpha * A;
                    a0 = 1 + alpha / A; a1 = -2 * cw; a2 = 1 - alpha / A;
                    break;
                }
            }
            double w = 2 * Math.PI * f / fs;
            double c1 = Math.Cos(w), s1 = Math.Sin(w), c2 = Math.Cos(2 * w), s2 = Math.Sin(2 * w);
            double nr = b0 + b1 * c1 + b2 * c2, ni = -(b1 * s1 + b2 * s2);
            double dr = a0 + a1 * c1 + a2 * c2, di = -(a1 * s1 + a2 * s2);
            return 10 * Math.Log10((nr * nr + ni * ni) / (dr * dr + di * di));
        }

        private void PanelGraph_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int w = _panelGraph.ClientSize.Width, h = _panelGraph.ClientSize.Height;
            float y0 = h / 2f, dbPx = h / 48f;
            g.DrawLine(Pens.LightGray, 0, y0, w, y0);
            PointF prev = PointF.Empty;
            for (int x = 0; x < w; x++)
            {
                double f = 20.0 * Math.Pow(1000.0, x / (double)(w - 1));
                double db = _chbEnableAll.Checked ? Response(f) : 0.0;
                var p = new PointF(x, (float)(y0 - db * dbPx));
                if (x > 0) g.DrawLine(Pens.Blue, prev, p);
                prev = p;
            }
        }
    }
}
