/*
 * Checks that each DrivePack class id makes a DrivePackBase node with variable 5901 and one to
 * three channels. Then, on a class 44 node, it opens the flow form's first menu item and drives
 * the model panel's spinner for 5901. A second test maps the master monitor and amp slot form ids
 * to their form types. The display panel records what it shows, so the opened panel can be found
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrivePack;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Dradetia
{
    /// <summary>
    /// xUnit does not run tests in the same collection in parallel, so these tests don't overlap
    /// each other's host and display setup.
    /// </summary>
    [Collection("Dradetia devices")]
    public class DrivePackTests
    {
        /// <summary>
        /// There are 22 ids, so the nodes take addresses 140 to 161 and the class 44 node below
        /// takes 162.
        /// </summary>
        static readonly ushort[] ClassIds = { 27, 28, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 71, 72, 73, 74, 130, 131, 132, 133 };

        [Fact]
        public void EveryProductMakesItsDeviceWhoseFlowPanelOpensTheModelPanel()
        {
            var display = new WinFormsDisplayPanel();
            DeviceHost.Start(display);
            // Registers the DrivePack assembly, so its definitions can be looked up by class id.
            ProductDefinitionNode.Register(typeof(DrivePackBase).Assembly);
            ushort address = 140;
            foreach (ushort id in ClassIds)
            {
                var node = (DrivePackBase)DeviceHost.CreateOfflineNode(id, null, address++);
                Assert.Contains(id, ProductDefinitionNode.Get(node.GetType()).ClassIds);
                Assert.NotNull(node.NodeManager.StateVariables[5901]);
                Assert.InRange(node.NumberOfChannels, 1, 3);
            }

            var sub = (DrivePackBase)DeviceHost.CreateOfflineNode(44, null, address);
            var flow = (DPMasterFlowForm)sub.FormFactory(new FormId(address, 0, 0), global::Foundation.FormTypes.Normal).Form;
            // The flow form is shown through the display panel, so the model panel it opens is
            // recorded by the same display.
            TeltaNexApplication.IDisplayPanel.DisplayPanel(new FormProxy(flow, new FormId(address, 0, 0), new FormsAvailable(1), global::Foundation.FormTypes.Normal));
            // The flow form's first context menu item opens the model panel.
            flow.ContextMenuStrip.Items[0].PerformClick();
            var model = display.Shown.OfType<DPMasterVPSB7118AN>().Single();
            ((TeltaNexSpinner)model.Parameters.ControlOf(5901)).Bump(10);
            Assert.Equal(30f, (float)sub.NodeManager.StateVariables[5901].Value);
            model.Close();
        }

        [Fact]
        public void MonitorSlotsOpenTheirOwnPanels()
        {
            var nodes = new List<PanelNode>();
            Assert.IsType<DPTMMonitorForm>(DRADETIAMasterFormManager.GetMasterFormProxy(new FormId(0, 0, (uint)DRADETIAForms.TMMonitor), nodes, false, false));
            Assert.IsType<DPMasterMonitorForm>(DRADETIAMasterFormManager.GetMasterFormProxy(new FormId(0, 0, (uint)DRADETIAForms.MasterMonitor), nodes, false, false));
            // 0x020000 puts 2 in the middle byte above the Amp3 form value. It still opens the amp
            // form.
            Assert.IsType<DPMasterAmpForm>(DRADETIAMasterFormManager.GetMasterFormProxy(new FormId(0, 0, 0x020000 + (uint)DRADETIAForms.Amp3), nodes, false, false));
            // Form id 0 matches no slot, so no form comes back.
            Assert.Null(DRADETIAMasterFormManager.GetMasterFormProxy(new FormId(0, 0, 0), nodes, false, false));
        }
    }
}
