using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Foundation;
using GarlaRa;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Amp
{
    public class GarlaRaPanelTests
    {
        [Fact]
        public void FormIdsLowByteSelectsThePanelAndItsOnButtonStartsTheSignalGenerator()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            Node node = DeviceHost.CreateOfflineNode(76, null, 48);
            StateVariable on = node.NodeManager.Objects[GarlaRa.GarlaRa.SignalGeneratorAddress].StateVariables[GarlaRa.GarlaRa.SigGenOnSVID];

            // LaunchForm puts the form id in the low byte; the middle byte is the channel.
            Assert.IsType<VRAmpInfo>(node.FormFactory(new FormId(node.Address, 0, 0x000102), FormTypes.Normal).Form);
            using (var form = Assert.IsType<VRSignalGenerator>(node.FormFactory(new FormId(node.Address, 0, 0x000101), FormTypes.Normal).Form))
            {
                CyriTix.BraveRia.AttachControls(form);
                var button = (TeltaNexOnOffButton)form.Controls.Find("btnOn", true).Single();
                typeof(TeltaNexOnOffButton).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                Assert.Equal((byte)1, on.Value);
            }
        }
    }
}
