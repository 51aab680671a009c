/*
 * Starts the device host, has it create an offline WelneTix AVB node from its registry, and checks
 * the type of the node's AVB view model. It then asks the node's form factory for the master
 * limiter panel of output 2 and bumps its peak threshold spinner by 2. Only the second peak
 * limiter's threshold may change.
 */
using System;
using System.Linq;
using Foundation;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using WelneTix;
using Xunit;

namespace Tests.WelneTix
{
    public class WelneTixHostTests
    {
        [Fact]
        public void ARegistryMadeNodeRoutesOverAvbAndOpensTheLimiterMasterPanelOfTheOutputItsFormIdNames()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            var node = Assert.IsType<WelneTixAVB>(DeviceHost.CreateOfflineNode(0xFF18, null, 67));
            Assert.IsType<AvbDeviceViewModel>(node.EthernetAVB);

            // Output 2 in the byte above the panel number, as LaunchForm packs them.
            FormProxy proxy = node.FormFactory(new FormId(node.Address, 0, 0x200 | (uint)WelneTixPanels.MasterLimiter), FormTypes.Control);
            // The state variables are read after the using block has disposed the form, so the
            // spinner must already have written to the node.
            using (var form = Assert.IsType<MasterLimiter>(proxy.Form))
            {
                form.CreateControl();
                ((TeltaNexSpinner)form.Controls.Find("spPeakThreshold", true).Single()).Bump(2);
            }
            // Index 1 is the second output's limiter; the first stays at 0.
            Assert.Equal(2, Convert.ToInt32(node.ObjPeakLimiter[1].StateVariables[(ushort)USP4PeakLimiter.Threshold].Value));
            Assert.Equal(0, Convert.ToInt32(node.ObjPeakLimiter[0].StateVariables[(ushort)USP4PeakLimiter.Threshold].Value));
        }
    }
}
