/*
 * Checks SRX-2F and SRX-1S nodes used offline: the host building the right type for class 0xE3 and
 * model SRX-2F and finding it by address, preset store, recall, delete and a file round trip, the
 * input fader on the product panel, and the super-user check when there is no key. Some nodes come
 * from DeviceHost.CreateOfflineNode and others straight from their constructors.
 */
using System.IO;
using System.Linq;
using CybeVel;
using Foundation;
using PanelHost;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Amp
{
    public class CrownPresetTests
    {
        /// <summary>
        /// Every test here reads this state variable through Level.
        /// </summary>
        const ushort Ch1Level = 101;

        static StateVariable Level(Node node)
        {
            return node.NodeManager.StateVariables[Ch1Level];
        }

        [Fact]
        public void HostCreatesTheOfflineDeviceOfAClassIdAndModel()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            Node node = DeviceHost.CreateOfflineNode(0xE3, "SRX-2F", 41);

            Assert.IsType<CrownDradetiaSRX2F>(node);
            Assert.False(node.Online);
            Assert.Same(node, NodeCollectionManager.Instance.GetNodeByAddress(41));
            // Min is cast to float and then to double, so it can be compared with -100.0.
            Assert.Equal(-100.0, (double)(float)Level(node).Min);
        }

        [Fact]
        public void StoredPresetIsRecalledAndSurvivesAnXmlRoundTrip()
        {
            // Built with its constructor rather than through the host.
            var node = new CrownDradetiaSRX2F(42, false, null, false);
            Level(node).Value = -20f;
            node.StorePreset(2, "Loud");
            Level(node).Value = -50f;

            node.RecallPreset(2);
            Assert.Equal(-20f, (float)Level(node).Value);
            Assert.Equal(2, node.CurrentPresetNumber);
            Assert.Equal("Loud", node.GetPresetNames()[1]);

            string file = Path.GetTempFileName();
            try
            {
                node.PresetToFile(file, 2);
                // Once preset 2 is exported and deleted, its name falls back to "Preset 2";
                // importing the file into slot 3 gives index 2 the name Loud, and recalling slot 3
                // restores -20.
                node.DeletePreset(2);
                Assert.Equal("Preset 2", node.GetPresetNames()[1]);
                Level(node).Value = -50f;

                node.PresetFromFile(file, 3);
                node.RecallPreset(3);
                Assert.Equal(-20f, (float)Level(node).Value);
                Assert.Equal("Loud", node.GetPresetNames()[2]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ProductPanelOfAClassIdOpensAndItsInputFaderChangesTheLevel()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            // Other tests leave a link manager over an older node collection: panels find their node through it.
            TELTANEX.VALRIBEX.Controls.ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            Node node = DeviceHost.CreateOfflineNode(0xE3, "SRX-2F", 45);
            // The panel the host shows, built but not shown (the suite's threads share one X connection).
            using (var form = Assert.IsType<ProductFormPPA>(node.FormFactory(new FormId(node.Address, 0, 0), FormTypes.Normal).Form))
            {
                var fader = (TELTANEX.VALRIBEX.Controls.TeltaNexSliderV)form.Controls.Find("slInputFader1", true).Single();

                // Each step is 0.5 dB here: -3 steps give -1.5, and 5 more would reach +1, but the
                // fader stops at 0.
                fader.Bump(-3);
                Assert.Equal(-1.5f, (float)Level(node).Value);
                fader.Bump(5);
                // The fader stops at its top, 0 dB.
                Assert.Equal(0f, (float)Level(node).Value);
            }
        }

        [Fact]
        public void NoKeyMeansNoSuperUser()
        {
            var node = new CrownDradetiaSRX1S(43, false, null, false);
            // A CrownDradetiaSRX1S reports IsSub, and without a key UserIsValidSuperUser is false.
            Assert.True(node.IsSub);
            Assert.False(node.UserIsValidSuperUser);
        }
    }
}
