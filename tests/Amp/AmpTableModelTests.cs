/*
 * Checks amplifier-table mapping and product panels on offline nodes: which input-EQ and
 * array-size state variables GetBandsForChannel returns for channel 2, how a PPA form's controls
 * bind and write to the node, a custom panel loaded from an embedded layout, and a VR form's EQ
 * graph driven by simulated mouse input. Mouse and Drag call Control's protected handlers by
 * reflection, so no window is shown. A drag is one press, one move and one release at the moved
 * point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrownBenelux;
using CybeVel;
using Foundation;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.Amp
{
    public class AmpTableModelTests
    {
        [Theory]
        [InlineData(76, 0x092300u, 0x1D2700u)]
        [InlineData(140, 0x0B2400u, 0x283400u)]
        public void BandsForChannelAreTheInputEQFiltersTheTableAddresses(ushort classId, uint inputEQ, uint asc)
        {
            DeviceHost.LoadPlugins("GarlaRa", "GarlaRa4");
            DeviceHost.Start(new WinFormsDisplayPanel());
            // The address is the class id plus 100, 176 or 240, so the two cases use different
            // addresses; the objects examined sit at each given address plus 2.
            Node node = DeviceHost.CreateOfflineNode(classId, null, (ushort)(classId + 100));
            Object eq = node.NodeManager.Objects[inputEQ + 2], ascObj = node.NodeManager.Objects[asc + 2];

            BandGroup bands = PMAmplifierSVTable.GetBandsForChannel(node, 2);
            // The bypass pair is state variables 96 and 97 of the EQ object, in that order.
            Assert.Equal(new[] { eq.StateVariables[96], eq.StateVariables[97] }, bands.BypassParameters);
            // Band f's gain is state variable 6f + 4: band 0 gives 4 and band 15 gives 94, so the
            // 16 filters at a stride of 6 end below the bypass pair at 96.
            Assert.Equal(Enumerable.Range(0, 16).Select(f => eq.StateVariables[(ushort)(6 * f + 4)]), bands.Take(16).Select(b => b.GainParameter));
            Assert.True(bands[16].IsArraySizeComp);
            // Band 16, the seventeenth, is the array-size compensation band; Assert.Same requires
            // its active SV to be the very instance at state variable 12 of the asc object.
            Assert.Same(ascObj.StateVariables[12], bands[16].Parameters._ActiveSVI.SV);
        }

        [Fact]
        public void PPAPanelBindsItsStripsAndItsOutputFaderSetsTheLevelAndItsCustomPanelEditsItsSVs()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            Node node = DeviceHost.CreateOfflineNode(0xE3, "SRX-2F", 236);
            // The form id (address, 0, 0) with Normal must yield a ProductFormPPA; the using block
            // disposes it.
            using (var form = Assert.IsType<ProductFormPPA>(node.FormFactory(new FormId(node.Address, 0, 0), FormTypes.Normal).Form))
            {
                CyriTix.BraveRia.AttachControls(form);
                // Find searches nested containers and needs exactly one control with that name,
                // because Single throws on none or several.
                TeltaNexSVControl Find(string name) => (TeltaNexSVControl)form.Controls.Find(name, true).Single();
                Assert.All(new[] { "btnOutputMute", "btnOutputPolarity", "gmOutputRMS", "gmOutputPeak", "gmGR", "ilOutputClip", "ilReady", "ilLimit",
                    "ilThermal", "ilFault", "rbSensitivity1", "gmInputPeak2", "gmInputRMS2", "ilInputClip2" }, n => Assert.NotNull(Find(n).SV));
                ((TeltaNexSliderV)Find("slOutputFader")).Bump(-8);
                Assert.Equal(-4f, (float)node.NodeManager.StateVariables[CybeVelBase.OutputSVBase + 1].Value);
            }

            // The Ctrl+Shift+Alt+click panel: the layout CrownBLXCustomControlForm.LoadCustomPanel reads from 024's assembly.
            var panel = new CrownBLXCustomControlForm(new List<PanelNode> { new PanelNode(node) }, 0);
            // The panel is passed by ref, so the call may replace it. The layout comes from the
            // named resource in the assembly that holds ProductFormPPA, with form id (address, 1,
            // 107) and type CUSTOM_6.
            CyriTix.BraveRia.LoadCustomPanel(ref panel, typeof(ProductFormPPA).Assembly, "CybeVel.Resources.Panels.MiscUnrefSVs.panel", node.ClassID, new FormId(node.Address, 1, 107), 0, FormTypes.CUSTOM_6);
            Assert.StartsWith("MiscUnrefSVs", panel.Text);
            // One control per StateVariableItem, bound to its SV on the node; a name typed and entered sets it.
            var bound = panel.Controls.OfType<TeltaNexSVControl>().Where(c => c.StateVariableItems.Length == 1).ToList();
            // The order counts: the single-item controls, in their order in panel.Controls, must
            // match SVs 1000 to 1004 and then 1101 to 1104.
            Assert.Equal(new ushort[] { 1000, 1001, 1002, 1003, 1004, 1101, 1102, 1103, 1104 }.Select(id => node.NodeManager.StateVariables[id]), bound.Select(c => c.SV));
            // bound[1] is the control for SV 1001; its first child control is taken as its text
            // box.
            var box = (TextBox)bound[1].Controls[0];
            box.Text = "Stage left";
            // OnKeyDown is protected, so it is invoked by reflection; the Return key must write
            // the typed text into SV 1001.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
            Assert.Equal("Stage left", node.NodeManager.StateVariables[1001].Value);
            panel.Dispose();
        }

        /// <summary>
        /// Calls the named protected handler with a left-button, single-click event at (x, y); a
        /// handler name that does not exist makes GetMethod return null, and Invoke then throws
        /// NullReferenceException.
        /// </summary>
        static void Mouse(Control c, string what, int x, int y)
        {
            typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>
        /// There are no intermediate moves, so the control sees one jump from (x, y) to (x + dx, y
        /// + dy).
        /// </summary>
        static void Drag(Control c, int x, int y, int dx, int dy)
        {
            Mouse(c, "OnMouseDown", x, y);
            Mouse(c, "OnMouseMove", x + dx, y + dy);
            Mouse(c, "OnMouseUp", x + dx, y + dy);
        }

        [Fact]
        public void VRProductFormFilterSwitchedOnOnItsGraphFollowsItsGraphAndBlockAndTheSelectorShowsFilters9To16()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            var node = (GarlaRa.GarlaRa)DeviceHost.CreateOfflineNode(76, null, 178);
            using (var form = (GarlaRa.VRProductForm)node.FormFactory(new FormId(node.Address, 0, 0), FormTypes.Normal).Form)
            {
                CyriTix.BraveRia.AttachControls(form);
                var graph = (TeltaNexEQGraph)form.Controls.Find("eqGraphAll", true).Single();
                // The graph is drawn once into an off-screen bitmap of its own size; the clicks
                // and the block's DrawX and _drawY below are read after this draw.
                using (var bitmap = new Bitmap(graph.Width, graph.Height))
                using (var g = Graphics.FromImage(bitmap))
                    graph.DrawFast(g);
                Object eq = node.ObjInputEQ[0];

                // A click on filter 1's nub switches it on; dragging it moves its frequency and gain.
                Drag(graph, (int)graph.ConvertFreqToX(1000) + graph.MarginLeft, (int)graph.ConvertGainToY(0) + graph.MarginTop, 60, -40);
                Assert.Equal(1.0, eq.StateVariables[0].UnitValue);
                // SV 0 at 1.0 marks the filter as on; SV 1 above 1500 and SV 4 above 3 show that
                // frequency and gain rose from the 1000 Hz, 0 dB press point.
                Assert.True(eq.StateVariables[1].UnitValue > 1500 && eq.StateVariables[4].UnitValue > 3);

                // Its block moves it along the frequency axis.
                double freq = eq.StateVariables[1].UnitValue;
                // The private _blocks array is read by reflection, and Single picks the one block
                // drawn for channel 0's first curve.
                var block = ((System.Array)typeof(EQGraphControl.EQGraph).GetField("_blocks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(graph))
                    .Cast<EQGraphControl.EQBlock>().Single(b => b.Curve == graph.Channels[0].Curves[0]);
                int blockY = (int)typeof(EQGraphControl.EQBlock).GetField("_drawY", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(block);
                // The press lands 5 px inside the block's corner and drags 80 px left; the
                // frequency must end below half its value before the drag.
                Drag(graph, block.DrawX + 5, blockY + 5, -80, 0);
                Assert.True(eq.StateVariables[1].UnitValue < freq / 2);

                // The channel selector brings the blocks of filters 9-16.
                Mouse(form.Controls.Find("btnSelectFilters9to16", true).Single(), "OnMouseDown", 2, 2);
                // After the press on the selector button, the graph's selected channel number must
                // be 1, the one the test expects to show filters 9 to 16.
                Assert.Equal(1, graph.SelectedChannelNumber);
            }
        }
    }
}
