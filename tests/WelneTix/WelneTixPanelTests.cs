/*
 * Opens WelneTix panels over in-memory nodes and checks that their controls write the node's state
 * variables: a pilot tone detector spinner, the quick-set buttons of the master and node crossover
 * panels, and the attack spinner of the source routing panel. Most tests create the shared node
 * and control link managers first, and most of those also add the node to the collection. One test
 * only checks that the master crossover loads with no nodes, and another builds each remaining
 * panel to see that it opens. Clicks are raised by calling Button's protected OnClick through
 * reflection.
 */
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using WelneTix;
using Xunit;

namespace Tests.WelneTix
{
    public class WelneTixPanelTests
    {
        /// <summary>
        /// Searches every level below the form by name; Single throws if no control or several
        /// controls match.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void PilotToneDetectorPanelSetsTheChannelsThreshold()
        {
            NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            var node = new WelneTixBase(61, false, null, false);
            using (var form = new PilotToneDetector(node))
            {
                // Bumping the channel 1 lower threshold by 3 writes state variable 2 of the first
                // detector only, and the second stays at 0.
                Find<TeltaNexSpinner>(form, "spLowerThresholdCH1").Bump(3);
                Assert.Equal(3, System.Convert.ToInt32(node.ObjPilotToneDetector[0].StateVariables[2].Value));
                Assert.Equal(0, System.Convert.ToInt32(node.ObjPilotToneDetector[1].StateVariables[2].Value));
            }
        }

        [Fact]
        public void CrossoverQuickSetWritesTheFiltersOfBothOutputsInTheDuplicateTab()
        {
            NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            var node = new WelneTixBase(64, false, null, false);
            NodeCollectionManager.Instance.Add(node);
            // The first output's IIR crossover variable 6 is preset to 90, so the final check can
            // see the second output carrying 90 as well.
            node.ObjIirCrossoverFilters[0].StateVariables[6].SetValue(null, (byte)90);
            using (var form = new MasterXOver1x2(new System.Collections.Generic.List<PanelNode> { new PanelNode(node) }))
            {
                var tabs = Find<TabControl>(form, "tabControl");
                // Reading Handle creates the tab control's window before the second tab is
                // selected.
                System.IntPtr handle = tabs.Handle;
                tabs.SelectedIndex = 1;
                var quickSet = Find<Button>(form, "btnQuickSet2");
                Assert.Equal("Lows", quickSet.Text);
                // (Not shown, the button cannot be clicked: its click is raised directly.)
                typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(quickSet, new object[] { System.EventArgs.Empty });
            }
            // After the quick set, output 1's processing variable 15 is 2, the two FIR filters
            // hold 120 in variable 1 and 9 in variable 8, and the second IIR crossover has the 90
            // preset on the first.
            Assert.Equal(2, System.Convert.ToInt32(node.ObjProcessingOutput[0].StateVariables[15].Value));
            Assert.Equal(120, System.Convert.ToInt32(node.ObjFirFilter[0].StateVariables[1].Value));
            Assert.Equal(9, System.Convert.ToInt32(node.ObjFirFilter[1].StateVariables[8].Value));
            Assert.Equal(90, System.Convert.ToInt32(node.ObjIirCrossoverFilters[1].StateVariables[6].Value));
        }

        [Fact]
        public void MasterCrossoverOpensOverNoDevice()
        {
            // The node list is empty, and showing the form must still raise Load.
            using (var form = new MasterXOver1x2(new System.Collections.Generic.List<PanelNode>()))
            {
                bool loaded = false;
                form.Load += (s, e) => loaded = true;
                form.Show(); // its title only
                Assert.True(loaded);
            }
        }

        [Fact]
        public void NodeCrossoverQuickSetWritesTheTwoWaySplit()
        {
            NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            var node = new WelneTixBase(65, false, null, false);
            NodeCollectionManager.Instance.Add(node);
            using (var form = new XOver1x2(node))
            {
                form.CreateControl();
                var quickSet = Find<Button>(form, "btnQuickSet4");
                typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(quickSet, new object[] { System.EventArgs.Empty });
                // After quick set 4 the EQ graph shows two channels.
                Assert.Equal(2, Find<TELTANEX.VALRIBEX.Graphs.TeltaNexEQGraph>(form, "eqGraph").Channels.Length);
            }
            // The two FIR filters get 500 and 1200, output 2's mix gain B becomes OnSum, its IIR
            // crossover variable 6 becomes 16000, and DelayCoefficientUpdate is left false.
            Assert.Equal(500, System.Convert.ToInt32(node.ObjFirFilter[0].StateVariables[1].Value));
            Assert.Equal(1200, System.Convert.ToInt32(node.ObjFirFilter[1].StateVariables[1].Value));
            Assert.Equal((int)MixGainBehaviours.OnSum, System.Convert.ToInt32(node.ObjProcessingOutput[1].StateVariables[Processing_Out.MixGainB].Value));
            Assert.Equal(16000, System.Convert.ToInt32(node.ObjIirCrossoverFilters[1].StateVariables[6].Value));
            Assert.False(node.DelayCoefficientUpdate);
        }

        [Fact]
        public void EachPanelOpensOverTheNode()
        {
            NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            var node = new WelneTixBase(62, false, null, false);
            NodeCollectionManager.Instance.Add(node);
            var nodes = new System.Collections.Generic.List<PanelNode> { new PanelNode(node) };
            // Each panel is built and disposed in turn; the test passes if none of them throws
            // while creating its controls.
            Form[] forms = { new AmbientLeveler(node), new DeviceStatus(node), new OutputConfig(node), new MasterAmpSettings(nodes, 1), new MasterLimiter(nodes, 2) };
            foreach (Form form in forms)
            {
                form.CreateControl();
                form.Dispose();
            }
            // Two output channels numbered 1 and 2, so the routing panel binds one attack item per
            // output.
            var outputs = new[] { new Channel("Output1", 1, eChannelType.Output), new Channel("Output2", 2, eChannelType.Output) };
            using (var routing = new MasterSourceRouting(new System.Collections.Generic.List<PanelNodeChannel> { new PanelNodeChannel(node, outputs) }))
            {
                routing.SelectSource(InputSources.AES2);
                // (Not shown, its spinners count as hidden: the field holds the one bound.)
                var attack = (TeltaNexSpinner)typeof(MasterSourceRouting).GetField("spAttack", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(routing);
                // One attack time per output: AES 2's, id 35 of each input router.
                Assert.Equal(new[] { 35, 35 }, attack.StateVariableItems.Select(i => (int)i.svID));
            }
        }
    }
}
