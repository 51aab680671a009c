/*
 * Opens the AmpInfo panel of an offline SelraVio node of class 0xFF16. It checks that the panel
 * shows the node's variables and that its compressor link button writes the tie variable. The
 * AmpInfo and AmpGlobal objects are fetched by panel, object and index 0.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Foundation;
using PanelHost;
using SelraVio;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Amp
{
    public class SelraVioPanelTests
    {
        [Fact]
        public void AmpInfoPanelShowsTheAmpAndItsLinkButtonTiesTheCompressors()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            Node node = DeviceHost.CreateOfflineNode(0xFF16, null, 46);
            Object info = ((SelraVio.SelraVio)node).GetObject((byte)PIPBLUPanels.General, (byte)PIPBLUObjects.AmpInfo, 0);
            Object global = ((SelraVio.SelraVio)node).GetObject((byte)PIPBLUPanels.General, (byte)PIPBLUObjects.AmpGlobal, 0);
            // The label is set before the form exists, so the text box must pick it up when it
            // opens.
            info.StateVariables[PIPBLUSVs.AmpInfo.UserLabel1].Value = "Left";

            // The FormId's low value is the AmpInfo instance number, which selects the
            // PIPBluAmpInfo form.
            using (var form = Assert.IsType<PIPBluAmpInfo>(node.FormFactory(new FormId(node.Address, 0, (uint)PIPBLUInstances.AmpInfo), FormTypes.Normal).Form))
            {
                CyriTix.BraveRia.AttachControls(form);
                var label1 = (TeltaNexTextBox)form.Controls.Find("tbChannelLabel1", true).Single();
                Assert.Equal("Left", label1.BoxText);
                var model = (TeltaNexLabel)form.Controls.Find("lblAmpModel", true).Single();
                // The model label holds the Model variable itself, not a copy of its value.
                Assert.Same(info.StateVariables[PIPBLUSVs.AmpInfo.Model], model.SV);

                var link = (TeltaNexOnOffButton)form.Controls.Find("btnCompressorLink", true).Single();
                // OnMouseDown is non-public, so reflection calls it with one left click to press
                // the link button.
                typeof(TeltaNexOnOffButton).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                // Convert.ToInt32 compares the tie as a number, whatever numeric type the variable
                // stores.
                Assert.Equal(1, System.Convert.ToInt32(global.StateVariables[PIPBLUSVs.AmpGlobal.CompressorTie].Value));
            }
        }
    }
}
