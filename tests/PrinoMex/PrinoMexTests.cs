/*
 * Tests Crown multichannel amp nodes and their WinForms panels. Covered are copy and paste of
 * input processing through the Edit menu, opening an object's panel and editing through its
 * controls, how filter type enables band controls, text status values stored as numbers,
 * registered product panels, and master product panels over one or more nodes. The
 * NodeCollectionManager and ControlLinkManager singletons are shared: NewNode calls CreateInstance
 * on both before adding its node. Panels shown through TeltaNexApplication.IDisplayPanel are
 * caught by the Shown recorder.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CrownCommon;
using CrownDevices;
using CyriTix;
using Foundation;
using Foundation.Interfaces;
using PanelHost;
using PrinoMex;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.PrinoMex
{
    public class PrinoMexTests
    {
        /// <summary>
        /// Creates both manager instances, makes the node with the given address and registers it
        /// with the current NodeCollectionManager.
        /// </summary>
        static CrownMCBase NewNode(Func<ushort, CrownMCBase> make, ushort address)
        {
            NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            CrownMCBase node = make(address);
            NodeCollectionManager.Instance.Add(node);
            return node;
        }

        static CrownMCBase Cts4200(ushort address) { return NewNode(a => new CrownCTs4200(a, false, null, false), address); }

        static ToolStripMenuItem EditItem(GalneTix form, string text)
        {
            // Single throws if the Edit menu or the item text is missing or appears twice.
            var edit = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Edit");
            return (ToolStripMenuItem)edit.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        static StateVariable EqGain(CrownMCBase node, byte list, byte ch)
        {
            // Returns state variable 0 of the InputEQ object in the given list and channel. List 4
            // holds input processing and list 5 speaker processing.
            return node.GetObject(list, (byte)MCClassIds.InputEQ, ch).StateVariables[0];
        }

        [Fact]
        public void InputProcessingCopiedFromOneDevicePastesIntoAnotherOfItsKindOnly()
        {
            CrownMCBase a = Cts4200(71), b = Cts4200(72);
            CrownMCBase eight = NewNode(x => new CrownCTs8200(x, false, null, false), 73);
            // Gain 5 goes into input processing and gain 7 into speaker processing, both on
            // channel 2.
            EqGain(a, 4, 2).SetValue(null, 5f);
            EqGain(a, 5, 2).SetValue(null, 7f);
            using (var fa = new GalneTixMCH(a, FormTypes.Normal))
            using (var fb = new GalneTixMCH(b, FormTypes.Normal))
            using (var f8 = new GalneTixMCH(eight, FormTypes.Normal))
            {
                EditItem(fa, "Copy Input Processing").PerformClick();
                Assert.Equal(262u, TELTANEX.VALRIBEX.Storage.Object.GetClipboardFormat());
                // Pasting into the eight channel device comes first. It is not of the copied kind,
                // and the clipboard still serves the second paste.
                EditItem(f8, "Paste Input Processing").PerformClick();
                EditItem(fb, "Paste Input Processing").PerformClick();
            }
            // The forms are disposed by now; the values are read back from the nodes.
            Assert.Equal(5f, Convert.ToSingle(EqGain(b, 4, 2).Value));
            // Only the input processing went across; the eight channel device takes none of it.
            Assert.Equal(0f, Convert.ToSingle(EqGain(b, 5, 2).Value));
            Assert.Equal(0f, Convert.ToSingle(EqGain(eight, 4, 2).Value));
        }

        [Fact]
        public void EditOpensTheObjectsPanelWhoseControlsSetItsParameters()
        {
            CrownMCBase node = Cts4200(74);
            CrownMCObj load = (CrownMCObj)node.GetObject((byte)MCPanels.Load, 12, 3);
            // Edit wraps the opened panel in a FormProxy, and the panel type follows the object.
            FormProxy proxy = load.Edit(FormTypes.Normal);
            using (var form = Assert.IsType<MCHLoadForm>(proxy.Form))
            {
                Assert.Single(form.Parameters);
                ((TeltaNexSpinner)form.Parameters[0].ControlOf(2)).Bump(4);
                Assert.Equal(4f, Convert.ToSingle(load.StateVariables[2].Value));
                // The amp list maps ordinal 0 to channel 1.
                var amp = (CrownMCObj)node.GetObject((byte)MCPanels.General, (byte)MMClasses.System, 0);
                // Editing the system object opens the general panel, disposed at once.
                Assert.IsType<MCHGeneralForm>(amp.Edit(FormTypes.Normal).Form).Dispose();
            }
        }

        [Fact]
        public void FilterTypeDecidesWhichOfItsBandsGainAndFrequencyAreEnabled()
        {
            CrownMCBase node = Cts4200(75);
            var eq = (CrownMCObj)node.GetObject(4, (byte)MCClassIds.InputEQ, 1);
            var type = eq.StateVariables[10];   // band 2: gain 6, frequency 7, type 10
            // Filter type 3 keeps gain enabled and disables frequency; type 0 does the reverse.
            type.SetValue(null, (byte)3);
            Assert.False(((CrownSV)eq.StateVariables[6]).SVFlags.HasFlag(SVFLAGS.eDisabled));
            Assert.True(((CrownSV)eq.StateVariables[7]).SVFlags.HasFlag(SVFLAGS.eDisabled));
            type.SetValue(null, (byte)0);
            Assert.True(((CrownSV)eq.StateVariables[6]).SVFlags.HasFlag(SVFLAGS.eDisabled));
            Assert.False(((CrownSV)eq.StateVariables[7]).SVFlags.HasFlag(SVFLAGS.eDisabled));
            // Band buddies: the six ids of the band and the shared enable status.
            Assert.Equal(new[] { 6, 7, 8, 9, 10, 11, 48 }, ((CrownBaseSV)type).Buddies);
            Assert.Equal(BuddyType.eBuddyFilterType, ((CrownBaseSV)type).BudType);
        }

        [Fact]
        public void ThermalMuteStatusSentAsTextIsStoredAsNumber()
        {
            CrownMCBase node = Cts4200(76);
            var system = (CrownMCObj)node.GetObject((byte)MCPanels.General, (byte)MMClasses.System, 0);
            // The status arrives as message-typed text "1".
            system.ReceiveMultiSvSet(new[] { new SV_DATA_VAL((ushort)SSStateVariables.IPThermalMuteStatus_2, eSvValueTypes.eSvMessage, "1") });
            // It is stored as the byte 1, not as the string.
            Assert.Equal((byte)1, system.StateVariables[(ushort)SSStateVariables.IPThermalMuteStatus_2].Value);
        }

        [Fact]
        public void RegistryNodesPanelsHoldTheirRowsAndEachListOpensItsOwnPanel()
        {
            // DeviceHost is started with a WinForms display panel, and the product definitions in
            // the Crown devices assembly are registered before node 78 is made offline.
            DeviceHost.Start(new WinFormsDisplayPanel());
            ProductDefinitionNode.Register(typeof(CrownCTs4200).Assembly);
            Node node = DeviceHost.CreateOfflineNode(32, null, 78);
            // load 6.12.1, input processing 4.14.1, speaker processing 5.15.1
            foreach (var window in new[] { Tuple.Create(396289u, typeof(MCHLoadForm)), Tuple.Create(265729u, typeof(MCHInputEQForm)), Tuple.Create(331521u, typeof(MCHSpkrProcForm)) })
            {
                FormProxy proxy = node.FormFactory(new FormId(78, 0, window.Item1), FormTypes.Control);
                TeltaNexApplication.IDisplayPanel.DisplayPanel(proxy);
                var form = (MCHParameterForm)proxy.Form;
                Assert.IsType(window.Item2, form);
                Assert.NotEmpty(form.Parameters);
                // Every label in the first parameter row must end inside the form's client width;
                // the label text is the failure message.
                foreach (Control label in form.Parameters[0].Controls.OfType<TeltaNexLabel>())
                    Assert.True(form.RectangleToClient(label.RectangleToScreen(label.ClientRectangle)).Right < form.ClientSize.Width, label.Text);
                form.Close();
            }
        }

        [Fact]
        public void MasterProductOverTwoNodesKeepsTheirChannels()
        {
            ProductDefinitionNode.Register(typeof(CrownCTs4200).Assembly);
            // A venue of its own: the master product listens to its link manager for good.
            var venue = new NodeCollectionManager();
            // The link manager is pointed at this venue, and the last line points it back at the
            // shared NodeCollectionManager.
            ControlLinkManager.CreateInstance(venue);
            var nodes = new ushort[] { 79, 80 }.Select(a =>
            {
                Node node = ProductDefinitionNode.CreateNode(32, a, false, null, false);
                venue.Add(node);
                return node;
            }).ToList();
            var shown = new Shown();
            TeltaNexApplication.IDisplayPanel = shown;
            // Found by the nodes' class id: the class 33 product of that name is not made over them.
            Assert.Null(SupportedNodesAttribute.CreatePanel("MCHCHMasterProduct8", nodes));
            using (var master = Assert.IsType<MCHCHMasterProduct4>(SupportedNodesAttribute.CreatePanel("MCHCHMasterProduct4", nodes)))
            {
                // The two nodes together give the master product 8 channels.
                Assert.Equal(8, BraveRia.GetChannelCount(master.Nodes.Cast<PanelNodeChannel>().ToList()));
                master.FormId = new FormId(0, 0, 0);
                DoubleClick(master.Controls.Find("piLoad2", true).Single());
                var load = Assert.IsType<MCHMasterLoadForm>(shown.Last.Form);
                // Load icon 2 binds its first control to object 396290 of the first node, which is
                // 6.12.2 in the packing above.
                Assert.Equal(nodes[0].VirtualDevices[0].Objects[396290u], load.Parameters.Single().ControlOf(0).StateVariableItems[0].SV.Parent);
                load.Dispose();
            }
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
        }

        static void DoubleClick(Control icon)
        {
            // OnDoubleClick is protected on Control, so reflection calls it to raise DoubleClick
            // as a user would.
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(icon, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Records the last panel handed to it instead of showing it, so a test can read the form
        /// that opened.
        /// </summary>
        class Shown : IDisplayPanel
        {
            public FormProxy Last;
            public void DisplayPanel(FormProxy proxy) { Last = proxy; }
        }

        [Fact]
        public void MasterProductsLoadIconOpensThatLoadsPanel()
        {
            CrownMCBase node = NewNode(x => new CrownCTs8200(x, false, null, false), 77);
            var shown = new Shown();
            TeltaNexApplication.IDisplayPanel = shown;
            using (var master = new MCHMasterProduct8())
            {
                master.Nodes.Add(new PanelNode(node));
                master.FormId = new FormId(0, 0, 0);
                var icon = master.Controls.Find("piLoad6", true).Single();
                DoubleClick(icon);
                var load = Assert.IsType<MCHMasterLoadForm>(shown.Last.Form);
                // Load icon 6 opens the panel for the node's load object at index 6.
                Assert.Equal(node.GetObject((byte)MCPanels.Load, 12, 6), load.Parameters.Single().ControlOf(0).StateVariableItems[0].SV.Parent);
                load.Dispose();
            }
            // The eight channel master product's default channels include 8 volume controls.
            Assert.Equal(8, new MCHCHMasterProduct8().GetDefaultChannels().Count(c => c.Type == eChannelType.VolumeControl));
        }
    }
}
