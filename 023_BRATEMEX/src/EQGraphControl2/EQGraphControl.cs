/*
 * A parametric EQ dialog keeps one filter value per band in _flt and mirrors it in three places: a
 * row of controls, a curve on the shared EQGraph, and the CurveChanged event. Edits to a row flow
 * into _flt, then onto the graph, then out as events. A curve dragged on the graph flows back
 * through updateControls into the row and out as the same events. The _bFill flag is raised
 * whenever code itself writes the controls, so those writes never echo back as user edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EQGraphControl;

namespace EQGraphControl2
{
    /// <summary>
    /// The per-box parametric EQ window: one row per band (enable, type, frequency, gain, Q) and
    /// the bands and their sum drawn above on 049's EQGraph, which also gives the response. Edits raise CurveChanged for the band and UpdateGraph;
    /// a band dragged on the graph goes back to its row and raises the same events; OK and Cancel raise CloseOK / CloseCancel and hide the window.
    /// </summary>
    public class EQGraphControl : Form
    {
        public delegate void CurveUpdateEventHandler(object sender, CurveUpdateEventArgs args);

        /// <summary>
        /// Listeners get the band index counted from 1, so band 0 arrives as index 1.
        /// </summary>
        public event CurveUpdateEventHandler CurveChanged;
        public event EventHandler UpdateGraph;
        public event EventHandler LMouseDown;
        public event EventHandler CloseOK;
        public event EventHandler CloseCancel;

        /// <summary>
        /// The combo index and this array's index are the same number, and the labels are also
        /// matched against the filter specs' short labels in ShowOnGraph. Changing a label or its
        /// order changes both mappings.
        /// </summary>
        private static readonly string[] Types = { "PEQ", "LPSh1", "LPSh2", "HPSh1", "HPSh2" };
        /// <summary>
        /// Current values of each band; CurveDragged compares against these to detect a real
        /// change.
        /// </summary>
        private readonly filter[] _flt;
        private readonly CheckBox[] _chbEnable;
        private readonly ComboBox[] _cbType;
        private readonly NumericUpDown[] _nudFreq, _nudGain, _nudQ;
        private readonly CheckBox _chbEnableAll;
        private readonly EQGraph _graph;
        private readonly ParametricEQCurve[] _curves;
        /// <summary>
        /// True while code sets control values, so change handlers return without raising events.
        /// </summary>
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
            // Band rows start at y 220, 28 apart. For example, a count of 5 gives a 400-pixel-high
            // client area, the last row at y 332 and the buttons at y 366.
            ClientSize = new Size(470, 260 + 28 * count);
            // Must run before ShowOnGraph, which searches FilterMath._filterSpecs.
            FilterMath.InitFilterSpecs();
            _graph = new EQGraph { Location = new Point(8, 8), Size = new Size(454, 180), SumCurveColor = Color.Red, BlockFont = new Font("Arial", 7F) };
            _curves = new ParametricEQCurve[count];
            for (int i = 0; i < count; i++)
                _curves[i] = new ParametricEQCurve { ParentGraph = _graph, BandNumber = i, CenterFreq = 1000, Q = 1, Active = false, Color = Color.SteelBlue };
            // The single channel holds every curve; GetGain reads it as Channels[0].
            var channel = new EQChannel { Curves = _curves, ParentGraph = _graph };
            foreach (ParametricEQCurve c in _curves) { c.ParentChannel = channel; c.IsReadable = true; }
            _graph.Channels = new[] { channel };
            _graph.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) LMouseDown?.Invoke(this, EventArgs.Empty); };
            // IndexOf returns -1 for a curve not in _curves, and CurveDragged ignores it.
            _graph.OnSelectionChanged += (s, e) => CurveDragged(Array.IndexOf(_curves, e._curve));
            Controls.Add(_graph);
            _chbEnableAll = new CheckBox { Text = "Enable EQ", Location = new Point(8, 194), Checked = enableAll, AutoSize = true };
            // Toggling the whole EQ raises only UpdateGraph, not CurveChanged, and nothing while
            // SetEnableAll writes it.
            _chbEnableAll.CheckedChanged += (s, e) => { if (!_bFill) UpdateGraph?.Invoke(this, EventArgs.Empty); };
            Controls.Add(_chbEnableAll);
            for (int i = 0; i < count; i++)
            {
                int y = 220 + 28 * i;
                // Tag carries the band index that Band_Changed reads back from whichever control
                // fired.
                _chbEnable[i] = new CheckBox { Location = new Point(8, y), Size = new Size(40, 22), Text = (i + 1).ToString(), Tag = i };
                _cbType[i] = new ComboBox { Location = new Point(52, y), Size = new Size(80, 22), DropDownStyle = ComboBoxStyle.DropDownList, Tag = i };
                _cbType[i].Items.AddRange(Types);
                _nudFreq[i] = new NumericUpDown { Location = new Point(140, y), Size = new Size(90, 22), Minimum = 20, Maximum = 20000, Tag = i };
                _nudGain[i] = new NumericUpDown { Location = new Point(238, y), Size = new Size(80, 22), Minimum = -24, Maximum = 24, DecimalPlaces = 1, Increment = 0.5m, Tag = i };
                _nudQ[i] = new NumericUpDown { Location = new Point(326, y), Size = new Size(80, 22), Minimum = 0.1m, Maximum = 16, DecimalPlaces = 2, Increment = 0.1m, Value = 1, Tag = i };
                // Handlers are attached after the initial values are set, so building the rows
                // raises no events.
                _chbEnable[i].CheckedChanged += Band_Changed;
                _cbType[i].SelectedIndexChanged += Band_Changed;
                _nudFreq[i].ValueChanged += Band_Changed;
                _nudGain[i].ValueChanged += Band_Changed;
                _nudQ[i].ValueChanged += Band_Changed;
                Controls.AddRange(new Control[] { _chbEnable[i], _cbType[i], _nudFreq[i], _nudGain[i], _nudQ[i] });
            }
            var btnOK = new Button { Text = "OK", Location = new Point(300, ClientSize.Height - 34), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(386, ClientSize.Height - 34), DialogResult = DialogResult.Cancel };
            // The window is hidden before the event is raised.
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
            ShowOnGraph(n);
        }

        /// <summary>
        /// Rebuilds the whole band from all five controls of the row, not only the sender, while
        /// keeping slope and the link flags of _flt[n]. The graph is redrawn before the events, and
        /// CurveChanged comes before UpdateGraph.
        /// </summary>
        private void Band_Changed(object sender, EventArgs e)
        {
            if (_bFill) return;
            int n = (int)((Control)sender).Tag;
            _flt[n].enable = _chbEnable[n].Checked;
            // With no type selected, the previous type is kept.
            if (_cbType[n].SelectedIndex >= 0) _flt[n].type = Types[_cbType[n].SelectedIndex];
            _flt[n].freq = (int)_nudFreq[n].Value;
            _flt[n].gain = (double)_nudGain[n].Value;
            _flt[n].q = (double)_nudQ[n].Value;
            ShowOnGraph(n);
            CurveChanged?.Invoke(this, new CurveUpdateEventArgs(n + 1, _flt[n]));
            UpdateGraph?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A band moved on the graph: its values go back to its row and out as CurveChanged.</summary>
        private void CurveDragged(int n)
        {
            if (n < 0 || _bFill) return;
            // The filter is a struct, so this is a copy, and _flt[n] stays unchanged until the
            // comparison.
            filter flt = _flt[n];
            // The graph's frequency is rounded to whole Hz, e.g. 1234.6 becomes 1235.
            flt.freq = (int)Math.Round(_curves[n].CenterFreq);
            flt.gain = _curves[n].GainDB;
            flt.q = _curves[n].Q;
            // Field-by-field comparison, so a click that moves nothing raises no events.
            if (flt.Equals(_flt[n])) return;
            updateControls(n, flt);
            CurveChanged?.Invoke(this, new CurveUpdateEventArgs(n + 1, _flt[n]));
            UpdateGraph?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Sum of the enabled bands in dB at each frequency; gains[i] for freqs[i] (0 with the EQ off).</summary>
        public void GetGain(int[] freqs, float[] gains)
        {
            // Only as many entries as the shorter array are filled: 3 frequencies with 2 gains
            // fill gains[0] and gains[1].
            for (int i = 0; i < freqs.Length && i < gains.Length; i++)
                gains[i] = _chbEnableAll.Checked ? (float)_graph.Channels[0].CalcGain(freqs[i]) : 0f;
        }

        /// <summary>Band n's values onto its curve on the graph; the label names the filter type.</summary>
        private void ShowOnGraph(int n)
        {
            filter flt = _flt[n];
            // The position of the matching short label is cast to FilterType. An unknown label
            // leaves the curve's filter type as it was.
            int type = Array.FindIndex(FilterMath._filterSpecs, s => s._shortLabel == flt.type);
            if (type >= 0) _curves[n].Filter = (FilterType)type;
            _curves[n].CenterFreq = flt.freq;
            _curves[n].GainDB = flt.gain;
            _curves[n].Q = flt.q;
            _curves[n].Slope = flt.slope;
            _curves[n].Active = flt.enable;
            // Marks the curves stale before Invalidate so the repaint recomputes them from the new
            // values.
            _graph.SetCurvesStale();
            _graph.Invalidate();
        }
    }
}
