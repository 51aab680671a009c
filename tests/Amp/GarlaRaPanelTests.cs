/*
 * Opens GarlaRa amplifier panels on offline nodes and works their controls as a user would, then
 * checks the state variables behind them. Each test starts the device host with a WinForms display
 * panel, creates the control link manager over the node collection, and creates an offline class
 * 76 node at its own address (48 or 49), so the two tests don't share a node. Forms come from the
 * node's FormFactory, keyed by a FormId. Controls are attached before any input is simulated.
 */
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
            // The signal generator's on/off variable is taken from the model before the form
            // opens, so the press can be checked without going through the form.
            StateVariable on = node.NodeManager.Objects[GarlaRa.GarlaRa.SignalGeneratorAddress].StateVariables[GarlaRa.GarlaRa.SigGenOnSVID];

            // LaunchForm puts the form id in the low byte; the middle byte is the channel.
            Assert.IsType<VRAmpInfo>(node.FormFactory(new FormId(node.Address, 0, 0x000102), FormTypes.Normal).Form);
            // Low byte 0x01 picks the signal generator form, while 0x02 above gave the amp info
            // form. Both ids carry 0x01 in the channel byte.
            using (var form = Assert.IsType<VRSignalGenerator>(node.FormFactory(new FormId(node.Address, 0, 0x000101), FormTypes.Normal).Form))
            {
                // Attaches the form's controls to their state variables. The press below is
                // checked only through the variable it writes.
                CyriTix.BraveRia.AttachControls(form);
                var button = (TeltaNexOnOffButton)form.Controls.Find("btnOn", true).Single();
                // OnMouseDown is non-public, so it is called through reflection with a single
                // left-button click at (1, 1).
                typeof(TeltaNexOnOffButton).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                Assert.Equal((byte)1, on.Value);
            }
        }

        [Fact]
        public void ProductPanelOpensOfflineAndItsInputSelectionsRouteTheUnits()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            // The cast to the concrete GarlaRa type exposes ObjAmpGlobal and ObjInputRouter, which
            // are read below.
            var node = (GarlaRa.GarlaRa)DeviceHost.CreateOfflineNode(76, null, 49);
            node.VenueData = new VenueData { ContainerName = "Rack 1" };
            // Form id 0 opens the product form rather than a per-channel panel.
            using (var form = Assert.IsType<VRProductForm>(node.FormFactory(new FormId(node.Address, 0, 0), FormTypes.Normal).Form))
            {
                CyriTix.BraveRia.AttachControls(form);
                // The named control wraps the real ComboBox as its first child, so the test drives
                // that child.
                var combo = (ComboBox)form.Controls.Find("cbSecondaryInput", true).Single().Controls[0];
                // Index 9 stores 9 in the rack's secondary input and routes the two input routers'
                // secondary selections to units 4 and 5.
                combo.SelectedIndex = 9;
                Assert.Equal(9.0, node.ObjAmpGlobal.StateVariables[GarlaRa.GarlaRa.SecondaryInputSVID].UnitValue);
                Assert.Equal(new[] { 4.0, 5.0 }, node.ObjInputRouter.Select(r => r.StateVariables[GarlaRa.GarlaRa.RouterSecondarySVID].UnitValue));
                // The reverse direction: writing 2 into the variable moves the combo to index 2.
                node.ObjAmpGlobal.StateVariables[GarlaRa.GarlaRa.SecondaryInputSVID].SetValue(null, 2);
                Assert.Equal(2, combo.SelectedIndex);

                // Routing one channel by hand makes the rack's primary selection Custom (15).
                node.ObjAmpGlobal.StateVariables[GarlaRa.GarlaRa.PrimaryInputSVID].SetValue(null, 0);
                ((ComboBox)form.Controls.Find("cbPrimaryA1C2", true).Single().Controls[0]).SelectedIndex = 3;
                // cbPrimaryA1C2 drives the second router (index 1), which now holds 3.
                Assert.Equal(3.0, node.ObjInputRouter[1].StateVariables[GarlaRa.GarlaRa.RouterPrimarySVID].UnitValue);
                Assert.Equal(15.0, node.ObjAmpGlobal.StateVariables[GarlaRa.GarlaRa.PrimaryInputSVID].UnitValue);
            }
        }
    }
}
