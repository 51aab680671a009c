/*
 * Opens the signal-generator and info panels of an offline class 140 node through FormFactory; the
 * form id's last part chooses the panel, 1 for the generator and 0 for the info panel. Raising the
 * generator's level fader 10 steps must leave the level state variable at -90.
 */
using System.Linq;
using Foundation;
using GarlaRa4;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Amp
{
    public class GarlaRa4PanelTests
    {
        [Fact]
        public void MasterFormManagerOpensTheSignalGeneratorWhoseFaderSetsTheLevel()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            // The link manager is rebuilt over the current node collection before the node is
            // made, as in CrownPresetTests.
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            Node node = DeviceHost.CreateOfflineNode(140, null, 47);
            StateVariable level = node.NodeManager.Objects[GarlaRa4.GarlaRa4.SignalGeneratorAddress].StateVariables[GarlaRa4.GarlaRa4.SigGenLevelSVID];

            // LaunchForm puts the form id in the low byte of the panel's object address.
            using (var form = Assert.IsType<VR4SignalGenerator>(node.FormFactory(new FormId(node.Address, 0, 0x000001), FormTypes.Normal).Form))
            {
                CyriTix.BraveRia.AttachControls(form);
                var fader = (TeltaNexSliderV)form.Controls.Find("slLevel", true).Single();
                fader.Bump(10);
                Assert.Equal(-90f, (float)level.Value);
            }
            Assert.IsType<VR4AmpInfo>(node.FormFactory(new FormId(node.Address, 0, 0), FormTypes.Normal).Form);
        }
    }
}
