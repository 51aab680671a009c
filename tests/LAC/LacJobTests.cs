/*
 * UI tests of the LAC main window, all run on the shared UI thread through Ui.Run. xUnit builds a
 * new test-class instance for each test, so every test gets a freshly opened window from
 * LacHarness and disposes it afterwards. A test sets up an array through the harness, often
 * recalculates, and then reads the window's private fields, controls and drawing through
 * reflection. Modal dialogs are closed by the harness timer and checked through Modals. The
 * classes after the first reuse the harness for aiming, the graphic EQ, the Mapping tab layout and
 * a window opened as "PM".
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRATEMEX;
using Xunit;

namespace Tests.LAC
{
    public class LacJobTests : LacHarness
    {
        [Fact]
        public void WindowOpensWithArrayAndMappingTabs() => Ui.Run(() =>
        {
            // A fresh window shows the two tabs and the three cluster types, and no modal opened
            // on start.
            TabControl tabs = Get<TabControl>("tabCntrMain");
            Assert.True(Lac.Visible);
            Assert.Equal(new[] { "tabArrayConf", "tabMapping" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
            Assert.Equal(new object[] { "Flown", "Ground Stack", "Ground Stack On-End" }, Get<ComboBox>("cbClusterType").Items.Cast<object>());
            Assert.Equal(Lac.NumberOfBoxes.ToString(), Get<TextBox>("tbBoxNumA").Text);
            // The message lists any recorded modals, so a failure names them.
            Assert.True(Modals.Count == 0, string.Join("\n", Modals));
        });

        [Fact]
        public void LightGroundStackGetsThePushForceWarning() => Ui.Run(() =>
        {
            // Index 1 of the cluster combo is Ground Stack, as listed at 546.
            Array(1, 2, "VTX V20");                       // two V20 on the ground: a 120 lb push tips them
            Recalculate();
            Assert.True(Get<bool>("bPushForce"));
            Array(1, 6, "VT4889");                        // six VT4889 stand a 200 lb push
            Recalculate();
            Assert.False(Get<bool>("bPushForce"));
        });

        [Fact]
        public void RecalculateGivesWeightCentreOfGravityAndLoadMessages() => Ui.Run(() =>
        {
            // Index 0 is Flown.
            Array(0, 6, "VT4889");
            Lac.strSA1 = "2";
            Lac.Refresh();
            Assert.False(Get<bool>("bBoxError"), "boxes of one size need no adapter");
            Recalculate();
            // Six boxes at 255 lb give exactly 1530.
            Assert.Equal(6 * 255f, Get<float>("TotalBoxWeight"));
            float total = Get<float>("TotalWeight");
            Assert.True(total > 6 * 255f, "frame weight is added");
            // The label rounds by adding 0.5 and truncating, so 1612.6 shows as "1613 lbs".
            Assert.Equal(((int)(total + 0.5)) + " lbs", Get<Label>("lblTotalWeightSusp").Text);
            float cgY = Get<float>("_cgYaxis1");
            // The bounds run from -9.7 to 0.
            Assert.InRange(cgY, -6 * 19.4f / 12, 0f);      // within the hanging array
            Assert.Equal("", Get<string>("ErrMessage"));

            Array(0, 24, "VT4889");                       // 24 x 255 lb is over the frame's dual-point limit
            Recalculate();
            Assert.Equal("Total Weight Exceeds Load Limit for Two Points Suspension!", Get<string>("ErrMessage"));
        });

        [Fact]
        public void LineacSavedAndOpenedBack() => Ui.Run(() =>
        {
            Array(1, 4, "VT4880");
            // Clearing the change flag keeps a save prompt from opening as a modal.
            Set("bFileChange", false);
            string file = Path.Combine(Path.GetTempPath(), "lac-test-" + Guid.NewGuid().ToString("N") + ".lineac");
            try
            {
                // Invoke copies the out parameter back into the array, so the result of the save
                // is read from args[2].
                var args = new object[] { file, false, null };
                typeof(BRATEMEX.LAC).GetMethod("SaveProject", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Lac, args);
                Assert.True((bool)args[2]);
                // The array is changed before opening, so the checks that follow can only pass if
                // the values came from the file.
                Array(0, 2, "VT4888");
                Set("bFileChange", false);
                Assert.True(Lac.OpenProject(file));
                Assert.Equal(4, Lac.NumberOfBoxes);
                Assert.Equal(BoxTypes.VT4880, Lac.GetBoxType(3));
                Assert.Equal(BRATEMEX.LAC.ClusterType.GroundStack, Get<BRATEMEX.LAC.ClusterType>("_clusterType"));
                Assert.Empty(Modals);
            }
            finally { File.Delete(file); }
        });

        [Fact]
        public void PrintPreviewOpensAndThePageIsDrawn() => Ui.Run(() =>
        {
            Array(0, 6, "VT4889");
            // The preview dialog is modal; the harness timer records it and closes it.
            Click("printPreviewToolStripMenuItem_Click");
            Assert.Contains(Modals, m => m.StartsWith("PrintPreviewDialog"));
            using (var bmp = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // A letter-sized page at 100 dpi with 50-pixel margins is drawn into the bitmap.
                var e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                Call("prnDoc_PrintPage", Get<PrintDocument>("_prnDoc"), e);
                int dark = 0;
                // Every 5th pixel each way gives 170 × 220 = 37400 samples; more than 200 dark
                // ones count as drawn.
                for (int y = 0; y < bmp.Height; y += 5)
                    for (int x = 0; x < bmp.Width; x += 5)
                        if (bmp.GetPixel(x, y).R < 128) dark++;
                Assert.True(dark > 200, "printout drawn");
            }
        });

        [Fact]
        public void OptionsDefaultUnitsApplyToANewProject() => Ui.Run(() =>
        {
            // The harness runs this on the Options dialog before closing it, choosing the metric
            // option and applying it.
            OnNextModal = dlg =>
            {
                Field<RadioButton>(dlg, "rbMKg").Checked = true;
                Field<Button>(dlg, "btnApply").PerformClick();
            };
            try
            {
                Click("optionsToolStripMenuItem_Click");
                Assert.Contains(Modals, m => m.StartsWith("DlgOptionsN"));
                Set("bFileChange", false);
                Click("newToolStripMenuItem_Click");
                // The new project takes the default just applied: units 2 with the metric radio
                // button checked.
                Assert.Equal(2, Get<int>("_nUnits"));
                Assert.True(Get<RadioButton>("rbMKg").Checked);
            }
            finally
            {
                // Sets the saved default units back to 1, so the choice does not carry over to
                // later runs.
                var settings = typeof(BRATEMEX.LAC).Assembly.GetType("BRATEMEX.Properties.Settings");
                object def = settings.GetProperty("Default").GetValue(null);
                settings.GetProperty("nDefUnits").SetValue(def, 1);
                settings.GetMethod("Save").Invoke(def, null);
            }
        });

        [Fact]
        public void PerBoxEqOpensAndABandChangesTheBoxFilter() => Ui.Run(() =>
        {
            Array(0, 3, "VT4889");
            // Button 2 opens the EQ for box 2, which is index 1 in the filter table.
            Call("btnBoxEQ_Click", Get<Button>("btnBoxEQ2"), EventArgs.Empty);
            var eq = Get<EQGraphControl2.EQGraphControl>("_eqgraph");
            Assert.True(eq.Visible);
            Assert.Equal("EQ - Box 2", eq.Text);
            Field<CheckBox[]>(eq, "_chbEnable")[1].Checked = true;
            Field<NumericUpDown[]>(eq, "_nudGain")[1].Value = 6;
            // Flts is indexed by box then band; enabling band 1 at +6 dB leaves its frequency at
            // 3000 Hz.
            EQGraphControl2.filter f = Get<EQGraphControl2.filter[,]>("Flts")[1, 1];
            Assert.Equal(("PEQ", 3000, 6.0, true), (f.type, f.freq, f.gain, f.enable));
            var gains = new float[27];
            // GetGain fills the gain array for the listed frequencies, here 100 Hz and 3 kHz.
            eq.GetGain(new[] { 100, 3000 }, gains);
            Assert.InRange(gains[1], 5.9f, 6.1f);          // the peak at 3 kHz, flat far below it
            Assert.InRange(gains[0], -0.1f, 0.1f);
            eq.Close();
        });

        [Fact]
        public void PerBoxEqBandDraggedByItsHandleMovesItsRowAndTheBoxFilter() => Ui.Run(() =>
        {
            Array(0, 3, "VT4889");
            Call("btnBoxEQ_Click", Get<Button>("btnBoxEQ2"), EventArgs.Empty);
            var eq = Get<EQGraphControl2.EQGraphControl>("_eqgraph");
            Field<CheckBox[]>(eq, "_chbEnable")[1].Checked = true;
            Field<NumericUpDown[]>(eq, "_nudGain")[1].Value = 6;
            var graph = Field<EQGraphControl.EQGraph>(eq, "_graph");
            // Converts a frequency and a gain into graph coordinates, adding the margins the graph
            // draws inside.
            MouseEventArgs At(int hz, double db) => new MouseEventArgs(MouseButtons.Left, 1,
                graph.MarginLeft + (int)Math.Round(graph.ConvertFreqToX(hz)), graph.MarginTop + (int)Math.Round(graph.ConvertGainToY(db)), 0);
            // Press on the band's centre handle (3 kHz, +6 dB), drag to 1 kHz, +3 dB, release.
            Application.DoEvents();                        // drawn once: the handles are placed when drawn
            // The protected mouse handlers are invoked by reflection in the order of a real drag,
            // with events processed after each.
            foreach (var (mouse, e) in new[] { ("OnMouseDown", At(3000, 6)), ("OnMouseMove", At(1500, 4)), ("OnMouseUp", At(1000, 3)) })
            {
                typeof(EQGraphControl.EQGraph).GetMethod(mouse, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(graph, new object[] { e });
                Application.DoEvents();
            }
            // The ranges allow for the rounding done when converting to and from pixels.
            Assert.InRange(Field<NumericUpDown[]>(eq, "_nudFreq")[1].Value, 900, 1100);
            Assert.InRange(Field<NumericUpDown[]>(eq, "_nudGain")[1].Value, 2.5m, 3.5m);
            EQGraphControl2.filter f = Get<EQGraphControl2.filter[,]>("Flts")[1, 1];
            Assert.InRange(f.freq, 900, 1100);
            Assert.InRange(f.gain, 2.5, 3.5);
            Assert.True(Modals.Count == 0, string.Join("\n", Modals));
            eq.Close();
        });

        [Fact]
        public void RearExtensionBarPinsStoredInSlotsTenNineEight() => Ui.Run(() =>
        {
            Array(1, 4, "VTX V20");
            Get<ComboBox>("cbFrameBot").SelectedItem = "V20-AF-EB";
            // Choosing the frame in the combo sets the bottom rigging.
            Assert.Equal(Rigging.VTX_V20_AF_EXT_REAR, Get<Rigging>("RiggingBot"));
            Recalculate();                                   // sets the tilt the frame is drawn at
            using (var bmp = new Bitmap(400, 400))
            using (Graphics g = Graphics.FromImage(bmp))
                Call("DrawBottomAFT_V20_N", g, 50f, 0f, 0f);
            float[] x = Get<float[]>("THX"), y = Get<float[]>("THY");
            double Gap(int a, int b) => Math.Sqrt((x[a] - x[b]) * (x[a] - x[b]) + (y[a] - y[b]) * (y[a] - y[b]));
            // 2/12 ≈ 0.167 is 2 inches expressed in feet, compared to 3 decimals.
            Assert.Equal(2 / 12.0, Gap(10, 9), 3);          // the three pins lie 2 in apart
            Assert.Equal(2 / 12.0, Gap(9, 8), 3);
        });

        [Fact]
        public void TopBoxDelayStepsDownToZeroAndNoFurther() => Ui.Run(() =>
        {
            Array(0, 3, "VT4889");                       // top boxes, no trim mode
            // One step up, then two down: the delay stops at zero rather than going negative.
            Call("HandleDelayChange", 1, true);
            Call("HandleDelayChange", 1, false);
            Call("HandleDelayChange", 1, false);         // a step below zero
            object bdat = Get<object>("_bdat");
            Assert.Equal(new[] { 0f, 0f, 0f }, Field<float[]>(bdat, "Del").Take(3));
            Assert.Equal(new[] { 0f, 0f, 0f }, Field<float[]>(bdat, "DelDisp").Take(3));
            Assert.Equal("0", Get<TextBox[]>("_tbBoxAttEdArr")[2].Text);
        });

        [Fact]
        public void ResponseCurveRisingAboveTheFloorIsDrawnToItsPeak() => Ui.Run(() =>
        {
            Panel panFR = Get<Panel>("panFR");
            Set("Yh", (float)panFR.Height);
            // With CoefX = width / log10(1000), the axis spans 20 Hz to 20 kHz, so 500 Hz sits at
            // log10(25)/3 ≈ 0.466 of the width.
            Set("CoefX", (float)(panFR.Width / Math.Log10(1000)));
            Set("PmaxFR", 100f);
            // The axis runs from 100 dB at the top to 60 dB at the bottom.
            Set("PminFR", 60f);
            bool[] shown = Get<bool[]>("_bFR");
            for (int i = 0; i < 6; i++) shown[i] = i == 0;
            float[,] lev = Get<float[,]>("_levFR");
            for (int j = 0; j < 27; j++) lev[0, j] = j == 13 ? 90f : 50f;   // one point above the 60 dB floor, at 500 Hz
            using (var bmp = new Bitmap(panFR.Width, panFR.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Call("DrawFRmf", g);
                // 90 dB lies (100 − 90)/40 of the way down, which is a quarter of the height.
                int x = (int)Math.Round(Get<float>("CoefX") * Math.Log10(500 / 20.0)), y = (int)Math.Round(10 * panFR.Height / 40.0);
                // The pixel just below the peak must be red, showing that the curve reaches it.
                Color c = bmp.GetPixel(x, y + 1);
                Assert.True(c.R > 150 && c.G < 150 && c.B < 150, "peak drawn, pixel " + c);
            }
        });

        [Fact]
        public void ClickOnABoxTypeComboKeepsItsType() => Ui.Run(() =>
        {
            Array(0, 3, "VT4889");
            ComboBox[] cb = Get<ComboBox[]>("cbBoxArr");
            cb[2].SelectedItem = "VT4888";
            Application.DoEvents();
            Assert.Equal(BoxTypes.VT4888, Lac.GetBoxType(2));
            // A click on a type combo opens the type list but must leave the selection and the
            // stored box type unchanged.
            Call("cbBox_MouseClick", cb[2], new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
            Assert.Equal("VT4888", cb[2].SelectedItem);
            Assert.Equal(BoxTypes.VT4888, Lac.GetBoxType(2));
            Assert.True(Get<ListBox>("lbBox").Visible, "type list opened");
            ComboBox[] cbA = Get<ComboBox[]>("cbBoxArrA");     // the same box on the Mapping tab
            Call("cbBoxA_MouseClick", cbA[2], new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
            Assert.Equal("VT4888", cbA[2].SelectedItem);
            Assert.Equal(BoxTypes.VT4888, Lac.GetBoxType(2));
        });
    }

    /// <summary>Aim (btnStart) with no audience plane.</summary>
    public class LacAimTests : LacHarness
    {
        [Fact]
        public void AimWithNoAudiencePlaneLeavesTheAnglesAtZero() => Ui.Run(() =>
        {
            Array(0, 6, "VT4889");
            // With plane 0 selected, four deletions remove every audience plane, as the next
            // assertion confirms.
            Set("nSelPlane", 0);
            for (int i = 0; i < 4; i++) Click("deletePlaneToolStripMenuItem_Click");
            Assert.DoesNotContain(true, Get<bool[]>("bDrawPL"));
            float sa1 = Get<float>("SA1");
            Click("btnStart_Click");                       // Aim
            // Aim with no plane leaves SA1 and the second box's angle box as they were.
            Assert.Equal(sa1, Get<float>("SA1"));
            Assert.Equal("0", Get<TextBox[]>("tbSA_Arr")[1].Text);
        });
    }

    public class LacGraphicEqTests : LacHarness
    {
        [Fact]
        public void GraphicEqSliderAppliedToTheBox() => Ui.Run(() =>
        {
            Array(0, 3, "VT4889");
            // With the parametric EQ switched off, the box EQ button opens the graphic dialog.
            Set("bUseParamEQ", false);
            Call("btnBoxEQ_Click", Get<Button>("btnBoxEQ3"), EventArgs.Empty);
            Form dlg = Get<Form>("EqDlg");
            Assert.True(dlg.Visible);
            Field<TrackBar[]>(dlg, "_sl")[16].Value = -6;                  // 1 kHz
            dlg.Controls.OfType<Button>().First(b => b.Text == "Apply").PerformClick();
            // Button 3 is box index 2; slider 16 writes −6 to both the stored attenuation and the
            // gain, while box index 1 stays at 0.
            Assert.Equal(-6, Get<sbyte[,]>("nEqAttFr")[2, 16]);
            Assert.Equal(-6f, Get<float[,]>("GainEQ")[2, 16]);
            Assert.Equal(0, Get<sbyte[,]>("nEqAttFr")[1, 16]);
        });
    }

    public class LacMappingLayoutTests : LacHarness
    {
        /// <summary>
        /// On the opened Mapping tab no control but a label is covered by another (rows touch
        /// by up to 2 px) and none reaches past its parent; "Rel dB" (chbRel) is placed over the
        /// room view's right margin by the first designer part.
        /// </summary>
        [Fact]
        public void MappingTabControlsLieApartInsideTheTab() => Ui.Run(() =>
        {
            TabControl tabs = Get<TabControl>("tabCntrMain");
            tabs.SelectedTab = Get<TabPage>("tabMapping");
            Application.DoEvents();
            var faults = new System.Collections.Generic.List<string>();
            void Check(Control parent)
            {
                // Labels and the Rel dB check box are left out; the other visible children are
                // checked.
                var cs = parent.Controls.Cast<Control>().Where(c => c.Visible && !(c is Label) && c.Name != "chbRel").ToList();
                foreach (Control c in cs)
                {
                    // The parent's area is widened by 2 px, so edges that just touch are not
                    // reported.
                    if (!Rectangle.Inflate(parent.ClientRectangle, 2, 2).Contains(c.Bounds)) faults.Add(c.Name + " outside " + parent.Name);
                    // Ordinal name order compares each pair once; an overlap counts only when it
                    // is more than 2 px in both directions.
                    faults.AddRange(cs.Where(d => string.CompareOrdinal(c.Name, d.Name) < 0)
                        .Select(d => Rectangle.Intersect(c.Bounds, d.Bounds)).Where(r => r.Width > 2 && r.Height > 2).Select(r => c.Name + " overlaps at " + r));
                    if (c is GroupBox) Check(c);
                }
            }
            Check(tabs.SelectedTab);
            Assert.Empty(faults);
            // All 24 box EQ buttons must be shown on the Mapping tab.
            Assert.Equal(24, Get<Button[]>("btnBoxEQ_Arr").Count(b => b.Parent == tabs.SelectedTab && b.Visible));
        });
    }

    /// <summary>The frequency-response worker runs on a hosted (PM) LAC.</summary>
    public class LacHostedTests : LacHarness
    {
        /// <summary>
        /// Opens the window with "PM" in place of the harness's default "LAC".
        /// </summary>
        public LacHostedTests() : base("PM") { }

        [Fact]
        public void FrequencyResponseWorkerRunsWithoutTheAcousticEngine() => Ui.Run(() =>
        {
            var e = new System.ComponentModel.DoWorkEventArgs(null);
            // The worker handler is called directly on the UI thread; it must finish without
            // asking for cancellation.
            Lac.bgWorkerFR_DoWork(null, e);
            Assert.False(e.Cancel);
        });
    }
}
