/*
 * Loads the UberRack plug-in into the device host, creates an offline DriveRack 4800 node and
 * opens its product panel. The preset label must show program 1 at first and program 3 after a
 * recall sent through the node manager. IoC answers null for the length of the test and is
 * restored in finally, and the using block disposes the form.
 */
using System.Linq;
using System.Windows.Forms;
using Caliburn.Micro;
using PanelHost;
using TELTANEX.VALRIBEX.Storage;
using VALVAVEL.telvero.UberRack;
using Xunit;

namespace Tests.UberRack
{
    public class DriveRackPanelTests
    {
        [Fact]
        public void HostOpensTheProductFormWhosePresetLabelFollowsAFactoryRecall()
        {
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => null; // the host has no composition root
            try
            {
                DeviceHost.LoadPlugins("VALVAVELtelveroUberRack");
                DeviceHost.Start(new WinFormsDisplayPanel());
                var node = Assert.IsType<DriveRack4800Node>(DeviceHost.CreateOfflineNode(4800, null, 12));
                using (var form = Assert.IsType<ProductForm>(DeviceHost.OpenProductPanel(node).Form))
                {
                    Label preset = (Label)form.Controls.Find("PresetLabel", true).Single();
                    Assert.Equal("1: Program 1", preset.Text);
                    Assert.True(node.NodeManager.SendRecall(4, 3, 1));
                    Assert.Equal("3: Program 3", preset.Text);
                }
            }
            finally
            {
                IoC.GetInstance = old;
            }
        }
    }
}
