/*
 * Builds BriteRa amplifiers offline through DeviceHost and checks their behaviour. Each window
 * address opens its form, controls write through to state variables, and muting and presets use
 * the model's own variable ids. It also checks that linked state variables hold each other back,
 * that EQ graphs follow one output, label layout, and event-log faults. Every test goes through
 * Create, so all nodes share one venue and one panel display.
 */
using System;
using System.Linq;
using BriteRa;
using CrownDRADETIACommon;
using Foundation;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Dradetia
{
    /// <summary>
    /// Tests in one xUnit collection run one after another rather than in parallel, and these share
    /// the static venue, link manager and TeltaNexApplication.IDisplayPanel.
    /// </summary>
    [Collection("Dradetia devices")]
    public class BriteRaTests
    {
        /// <summary>
        /// Forms and GDI+ objects that earlier tests left to the finalizer are finalized before these
        /// panels are built: under Mono, libgdiplus freeing them on the finalizer thread while a panel
        /// paints can crash the test host.
        /// </summary>
        public BriteRaTests()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        // Other parts register products under these class ids too: the model name picks BriteRa's.
        static readonly string[] Models = { "CTs Series + PIP-USP3", "CTs Series + PIP-USP3/CN", "CTs Series + PIP-Lite" };

        /// <summary>
        /// Start runs for each node and keeps an existing venue, but it sets a fresh link manager
        /// and display panel. The class id picks the model name: 23 gives Models[0], 24 gives
        /// Models[1] and 25 gives Models[2]. Any other id falls outside the array and throws.
        /// </summary>
        static Node Create(ushort classId, ushort address)
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            ProductDefinitionNode.Register(typeof(PIPUSP3).Assembly);
            return DeviceHost.CreateOfflineNode(classId, Models[classId - 23], address);
        }

        /// <summary>
        /// Each row pairs a class id with the node class its model name must yield, and with an
        /// address no other test uses, since all nodes stay in the one venue.
        /// </summary>
        [Theory]
        [InlineData(23, "PIPUSP3", 120)]
        [InlineData(24, "PIPUSP3CN", 121)]
        [InlineData(25, "PIPLite", 122)]
        public void ModelsOpenTheirPanelsWhichChangeTheirStateVariables(ushort classId, string type, ushort address)
        {
            Node node = Create(classId, address);
            Assert.Equal(type, node.GetType().Name);
            FormProxy product = node.FormFactory(new FormId(address, 0, 0), FormTypes.Normal);
            Assert.IsType<BriteRaForm>(product.Form);

            FormProxy amp = node.FormFactory(new FormId(address, 0, (uint)CrownForms.Amp2), FormTypes.Control);
            var ampForm = Assert.IsType<PIPAmpForm>(amp.Form);
            Assert.Equal(2, ampForm.Channel);
            // The spinner bound to state variable 3166 writes its bumped value through to the
            // node.
            var trim = (TeltaNexSpinner)ampForm.Parameters.ControlOf(3166);
            trim.Bump(-3);
            Assert.Equal(-3f, (float)node.NodeManager.StateVariables[3166].Value);
            // Asking again for the same window address gives back the open form rather than a new
            // one.
            Assert.Same(amp.Form, node.FormFactory(new FormId(address, 0, (uint)CrownForms.Amp2), FormTypes.Control).Form);
            ((System.Windows.Forms.Form)amp.Form).Close();
            ((System.Windows.Forms.Form)product.Form).Close();

            // Each window is shown and must be visible, and the window's name labels any failure.
            foreach (CrownForms window in new[] { CrownForms.Foldback, CrownForms.General, CrownForms.SpkrProcess1, CrownForms.InputProcess2, CrownForms.ItechGeneral, CrownForms.Load1 })
            {
                var form = (System.Windows.Forms.Form)node.FormFactory(new FormId(address, 0, (uint)window), FormTypes.Control).Form;
                form.Show();
                Assert.True(form.Visible, window.ToString());
                form.Close();
            }
        }

        [Fact]
        public void MuteSoloAndPresetNumbersFollowTheModel()
        {
            var usp3 = (CrownBase)Create(23, 123);
            var lite = (CrownBase)Create(25, 124);
            // After muting, 2161 reads 1 on the USP3 and 3071 reads 1 on the Lite, while the
            // USP3's 2071 stays 0.
            usp3.Mute();
            lite.Mute();
            Assert.Equal((byte)1, usp3.NodeManager.StateVariables[2161].Value);
            Assert.Equal((byte)0, usp3.NodeManager.StateVariables[2071].Value);
            Assert.Equal((byte)1, lite.NodeManager.StateVariables[3071].Value);
            // Soloing output 2 leaves 2161 at 1 and 3161 at 0.
            usp3.Solo(2, eChannelType.output);
            Assert.Equal((byte)1, usp3.NodeManager.StateVariables[2161].Value);
            Assert.Equal((byte)0, usp3.NodeManager.StateVariables[3161].Value);

            // Preset 10 has a name id and preset 11 gives 0. Default preset names count from 1, so
            // index 2 is "Preset 3".
            Assert.Equal(409, usp3.PresetNameID(10));
            Assert.Equal(0, usp3.PresetNameID(11));
            Assert.Equal("Preset 3", usp3.GetPresetNames()[2]);
            Assert.Equal(120, System.Convert.ToInt32(lite.NodeManager.StateVariables[1021].Min));
        }

        [Fact]
        public void LineVoltageThresholdsCannotCrossAndTheListenBusIsTakenFromOthers()
        {
            var a = (CrownBase)Create(23, 125);
            var b = (CrownBase)Create(23, 126);
            // Writing 140 to variable 803 comes back as 95, while 100 is kept as written.
            StateVariable low = a.NodeManager.StateVariables[803];
            low.Value = (byte)140;
            Assert.Equal((byte)95, low.Value);
            low.Value = (byte)100;
            Assert.Equal((byte)100, low.Value);

            // Both devices set 501, and after the written-change notification fires on a's
            // variable, b's reads 0 while a's keeps 1.
            b.NodeManager.StateVariables[501].Value = (byte)1;
            a.NodeManager.StateVariables[501].Value = (byte)1;
            a.NodeManager.StateVariables[501].FireChangeNotification(null, eSvChangeType.SVCT_Written);
            Assert.Equal((byte)0, b.NodeManager.StateVariables[501].Value);
            Assert.Equal((byte)1, a.NodeManager.StateVariables[501].Value);
        }

        [Fact]
        public void SpeakerProcessingMasterWindowOpensAndItsGraphFollowsTheOutputsEQ()
        {
            Node node = Create(23, 127);
            FormProxy proxy = node.FormFactory(new FormId(127, 0, (uint)CrownForms.OutputProcess2), FormTypes.Control);
            var form = Assert.IsType<PIPMasterSpkrProcForm>(proxy.Form);
            // Displaying through the host's panel gives the form its FormId and FormType, as
            // WinFormsDisplayPanel sets them.
            TeltaNexApplication.IDisplayPanel.DisplayPanel(proxy);
            var graph = (TELTANEX.VALRIBEX.Graphs.TeltaNexEQGraph)form.Controls.Find("teltaNexFiltersGraph", true)[0];
            var band = (TELTANEX.VALRIBEX.Graphs.TeltaNexParametricEQCurve)graph.Channels[0].Curves[0];
            StateVariable gain = node.NodeManager.StateVariables[5483]; // output 2, EQ 1 gain
            // The third argument of Assert.Equal compares to 3 decimal places.
            gain.SetValue(null, gain.UnitValueToValue(6));
            Assert.Equal(6, band.GainDB, 3);
            // Changing output 1's gain must leave the band at 6.
            node.NodeManager.StateVariables[5203].SetValue(null, node.NodeManager.StateVariables[5203].UnitValueToValue(-4)); // output 1's
            Assert.Equal(6, band.GainDB, 3);
            form.Close();
        }
        [Fact]
        public void SpeakerSetupPaintsAndInputProcessingOpensAtItsSizeWithItsLabelsNamed()
        {
            Node node = Create(23, 128);
            foreach (CrownForms window in new[] { CrownForms.SpkrProcess1, CrownForms.InputProcess1 })
            {
                FormProxy proxy = node.FormFactory(new FormId(128, 0, (uint)window), FormTypes.Control);
                TeltaNexApplication.IDisplayPanel.DisplayPanel(proxy);
                var form = (System.Windows.Forms.Form)proxy.Form;
                var graph = form.Controls.Find("teltaNexFiltersGraph", true)[0];
                // Drawing the graph to a bitmap runs its paint code, so a failure while painting
                // fails the test.
                using (var bitmap = new System.Drawing.Bitmap(graph.Width, graph.Height))
                    graph.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, graph.Width, graph.Height));
                if (window == CrownForms.InputProcess1)
                {
                    // The input window must open at 940 by 420, and no label on its background
                    // panel may be named "lbl" followed by its own text.
                    Assert.Equal(new System.Drawing.Size(940, 420), form.ClientSize);
                    Assert.DoesNotContain(form.Controls.Find("pnlBackground", false)[0].Controls.OfType<TeltaNexLabel>(), l => l.Name == "lbl" + l.Text);
                }
                form.Close();
            }
        }

        [Fact]
        public void SpeakerSetupLabelsSayWhatTheyLabelAndStandBesideTheirControlsInTheWindow()
        {
            Node node = Create(23, 129);
            FormProxy proxy = node.FormFactory(new FormId(129, 0, (uint)CrownForms.SpkrProcess1), FormTypes.Control);
            TeltaNexApplication.IDisplayPanel.DisplayPanel(proxy);
            var form = (System.Windows.Forms.Form)proxy.Form;
            var panel = form.Controls.Find("pnlBackground", false)[0];
            var window = panel.RectangleToScreen(panel.ClientRectangle);
            var all = CyriTix.BraveRia.GetControlsOfType<System.Windows.Forms.Control>(panel).Where(c => c != panel).ToList();
            // A label bound to a state variable shows a value: it is a control here.
            var labels = all.OfType<TeltaNexLabel>().Where(l => l.StateVariableItems.Length == 0).ToList();
            // Controls are everything else, leaving out containers whose exact type is
            // TeltaNexPanel (subclasses stay in).
            var controls = all.Except(labels).Where(c => c.GetType() != typeof(TeltaNexPanel)).ToList();
            Func<System.Windows.Forms.Control, System.Drawing.Rectangle> screen = c => c.RectangleToScreen(c.ClientRectangle);
            // The larger of the horizontal and vertical separations, negative when rectangles
            // overlap. For a at x 0 to 10 and b at x 15 to 25, overlapping vertically: across
            // gives max(-25, 5) = 5, down gives a negative value, so the gap is 5.
            Func<System.Drawing.Rectangle, System.Drawing.Rectangle, int> gap = (a, b) =>
                Math.Max(Math.Max(a.Left - b.Right, b.Left - a.Right), Math.Max(a.Top - b.Bottom, b.Top - a.Bottom));
            Assert.Equal(30, labels.Count);
            foreach (TeltaNexLabel label in labels)
            {
                Assert.True(label.Visible && window.Contains(screen(label)), label.Name + " outside the window");
                Assert.DoesNotMatch(@"_\d|\w[a-z][A-Z]\w", label.Text); // no field name (Freq_1, HpType)
                // Every label must lie within 8 pixels of at least one control.
                Assert.True(controls.Min(c => gap(screen(label), screen(c))) <= 8, label.Name + " far from any control");
            }
            form.Close();
        }

        [Fact]
        public void LoadFaultEventsAlternateChannelsAsTheOtherFaultsDo()
        {
            var node = (CrownBase)Create(23, 131);
            // Odd events are channel 1's, even ones channel 2's: 8 is channel 2's load below its limit.
            node.ReceivedEventLogData(new[] { new TELTANEX.VALRIBEX.Networking.EventLogData { Category = 16, EventID = 8 } });
            Assert.True(node.IsFaultActive("Ch 2 Load Below Limit"));
            Assert.False(node.IsFaultActive("Ch 1 Load Above Limit"));
        }

        [Fact]
        public void AWindowAddressThatMakesNoWindowGivesAProxyWithoutAForm()
        {
            Node node = Create(23, 130);
            // The Preset window address makes no window, so the proxy comes back with a null Form
            // instead of an exception.
            Assert.Null(node.FormFactory(new FormId(130, 0, (uint)CrownForms.Preset), FormTypes.Control).Form);
        }
    }
}
