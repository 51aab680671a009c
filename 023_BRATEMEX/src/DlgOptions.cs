/*
 * Edits the display colours, seven percentage levels, a line count and an overall attenuation, all
 * held in public fields. OnLoad copies the fields into the controls and clamps the numbers to each
 * control's range. Each colour lives only as a button's BackColor and is changed through a
 * ColorDialog. ReadBack copies everything back and raises Apply: the Apply button calls it alone,
 * OK calls it and then closes, and Cancel closes without it, so the fields keep the values last
 * read back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRATEMEX
{
    /// <summary>
    /// Display options of the SPL map: the 7 colour-map levels and their colours, the isobar and
    /// line colours, room, grid and plane colours, the number of lines and the overall
    /// attenuation. The caller fills the fields; OK and Apply copy the controls back and raise Apply.
    /// </summary>
    internal class DlgOptions : Form
    {
        public event EventHandler Apply;

        /// <summary>
        /// Entry i of nLev, nR, nG and nB belongs to level row i. The colour parts must be 0..255,
        /// because Color.FromArgb in OnLoad throws on any other value.
        /// </summary>
        public int[] nLev = new int[7], nR = new int[7], nG = new int[7], nB = new int[7];
        public int[] nIsoR = new int[3], nIsoG = new int[3], nIsoB = new int[3];
        public int[] nLineR = new int[4], nLineG = new int[4], nLineB = new int[4];
        /// <summary>
        /// The room, grid and plane colour triples follow the same 0..255 rule.
        /// </summary>
        public int nNL, panRoomR, panRoomG, panRoomB, panRoomGridR, panRoomGridG, panRoomGridB, ListPlaneR, ListPlaneG, ListPlaneB;
        public bool bSnapGrid, bRaysSh;
        public float SnapSize, OverAtt;
        public int nIsoMode, nDSP, nDefUnits;

        private readonly NumericUpDown[] _nudLev = new NumericUpDown[7];
        private readonly Button[] _btnLev = new Button[7], _btnIso = new Button[3], _btnLine = new Button[4];
        private Button _btnRoom, _btnGrid, _btnPlane;
        private NumericUpDown _nudNL, _nudOverAtt;

        public DlgOptions()
        {
            Text = "Colors and Levels";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 330);
            for (int i = 0; i < 7; i++)
            {
                // Rows are 28 px apart, so the seventh level row sits at y 178, above the Lines
                // row at 210.
                Controls.Add(new Label { Text = "Level " + (i + 1) + " (%)", Location = new Point(10, 12 + 28 * i), AutoSize = true });
                // Minimum keeps its default of 0, so levels are whole percentages from 0 to 100.
                _nudLev[i] = new NumericUpDown { Location = new Point(100, 10 + 28 * i), Size = new Size(60, 20), Maximum = 100 };
                _btnLev[i] = ColorButton(170, 8 + 28 * i);
                Controls.Add(_nudLev[i]);
            }
            for (int i = 0; i < 3; i++) { Controls.Add(new Label { Text = "Isobar " + (i + 1), Location = new Point(230, 12 + 28 * i), AutoSize = true }); _btnIso[i] = ColorButton(330, 8 + 28 * i); }
            for (int i = 0; i < 4; i++) { Controls.Add(new Label { Text = "Line " + (i + 1), Location = new Point(230, 96 + 28 * i), AutoSize = true }); _btnLine[i] = ColorButton(330, 92 + 28 * i); }
            Controls.Add(new Label { Text = "Room", Location = new Point(230, 208), AutoSize = true }); _btnRoom = ColorButton(330, 204);
            Controls.Add(new Label { Text = "Grid", Location = new Point(230, 236), AutoSize = true }); _btnGrid = ColorButton(330, 232);
            Controls.Add(new Label { Text = "Planes", Location = new Point(230, 264), AutoSize = true }); _btnPlane = ColorButton(330, 260);
            Controls.Add(new Label { Text = "Lines", Location = new Point(10, 212), AutoSize = true });
            _nudNL = new NumericUpDown { Location = new Point(100, 210), Size = new Size(60, 20), Minimum = 1, Maximum = 4 };
            Controls.Add(new Label { Text = "Overall att. (dB)", Location = new Point(10, 240), AutoSize = true });
            // With one decimal place, for example -12.5 dB; ReadBack converts the decimal to a
            // float.
            _nudOverAtt = new NumericUpDown { Location = new Point(100, 238), Size = new Size(60, 20), Minimum = -60, Maximum = 20, DecimalPlaces = 1 };
            Controls.Add(_nudNL);
            Controls.Add(_nudOverAtt);
            var btnOK = new Button { Text = "OK", Location = new Point(170, 296) };
            var btnApply = new Button { Text = "Apply", Location = new Point(255, 296) };
            // DialogResult.Cancel closes a modal dialog without ReadBack, and with CancelButton
            // set below, Escape does the same.
            var btnCancel = new Button { Text = "Cancel", Location = new Point(340, 296), DialogResult = DialogResult.Cancel, Size = new Size(70, 23) };
            // ReadBack runs first, so Apply handlers see the new values before the form closes.
            btnOK.Click += (s, e) => { ReadBack(); Close(); };
            btnApply.Click += (s, e) => ReadBack();
            Controls.AddRange(new Control[] { btnOK, btnApply, btnCancel });
            CancelButton = btnCancel;
        }

        private Button ColorButton(int x, int y)
        {
            // Flat style shows BackColor across the whole face, and that BackColor is the only
            // place the chosen colour is kept.
            var b = new Button { Location = new Point(x, y), Size = new Size(60, 22), FlatStyle = FlatStyle.Flat };
            b.Click += (s, e) =>
            {
                // The picker opens on the current colour, and cancelling it leaves the button
                // unchanged.
                using (var dlg = new ColorDialog { Color = b.BackColor })
                    if (dlg.ShowDialog(this) == DialogResult.OK) b.BackColor = dlg.Color;
            };
            Controls.Add(b);
            return b;
        }

        protected override void OnLoad(EventArgs e)
        {
            // OnLoad runs before the form is first shown, so the caller must fill the fields
            // before that.
            base.OnLoad(e);
            for (int i = 0; i < 7; i++) { _nudLev[i].Value = Math.Max(0, Math.Min(100, nLev[i])); _btnLev[i].BackColor = Color.FromArgb(nR[i], nG[i], nB[i]); }
            for (int i = 0; i < 3; i++) _btnIso[i].BackColor = Color.FromArgb(nIsoR[i], nIsoG[i], nIsoB[i]);
            for (int i = 0; i < 4; i++) _btnLine[i].BackColor = Color.FromArgb(nLineR[i], nLineG[i], nLineB[i]);
            _btnRoom.BackColor = Color.FromArgb(panRoomR, panRoomG, panRoomB);
            _btnGrid.BackColor = Color.FromArgb(panRoomGridR, panRoomGridG, panRoomGridB);
            _btnPlane.BackColor = Color.FromArgb(ListPlaneR, ListPlaneG, ListPlaneB);
            _nudNL.Value = Math.Max(1, Math.Min(4, nNL));
            // Clamped before the conversion because an out-of-range Value throws; for example,
            // 25.0 shows as 20.0.
            _nudOverAtt.Value = (decimal)Math.Max(-60f, Math.Min(20f, OverAtt));
        }

        private void ReadBack()
        {
            // BackColor parts come back as bytes, so every colour field returns in 0..255 and
            // alpha is dropped.
            for (int i = 0; i < 7; i++) { nLev[i] = (int)_nudLev[i].Value; nR[i] = _btnLev[i].BackColor.R; nG[i] = _btnLev[i].BackColor.G; nB[i] = _btnLev[i].BackColor.B; }
            for (int i = 0; i < 3; i++) { nIsoR[i] = _btnIso[i].BackColor.R; nIsoG[i] = _btnIso[i].BackColor.G; nIsoB[i] = _btnIso[i].BackColor.B; }
            for (int i = 0; i < 4; i++) { nLineR[i] = _btnLine[i].BackColor.R; nLineG[i] = _btnLine[i].BackColor.G; nLineB[i] = _btnLine[i].BackColor.B; }
            panRoomR = _btnRoom.BackColor.R; panRoomG = _btnRoom.BackColor.G; panRoomB = _btnRoom.BackColor.B;
            panRoomGridR = _btnGrid.BackColor.R; panRoomGridG = _btnGrid.BackColor.G; panRoomGridB = _btnGrid.BackColor.B;
            ListPlaneR = _btnPlane.BackColor.R; ListPlaneG = _btnPlane.BackColor.G; ListPlaneB = _btnPlane.BackColor.B;
            // The control's range keeps nNL within 1..4.
            nNL = (int)_nudNL.Value;
            OverAtt = (float)_nudOverAtt.Value;
            // Raised on every OK and Apply, even when nothing was changed.
            Apply?.Invoke(this, EventArgs.Empty);
        }
    }
}
