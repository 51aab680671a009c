using System.Collections.Generic;
using System.Linq;
using CrownBenelux;
using CybeVel;
using Foundation;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Amp
{
    public class AmpModelTests
    {
        [Theory]
        [InlineData(76, 0x092300u, 0x1D2700u)]
        [InlineData(140, 0x0B2400u, 0x283400u)]
        public void BandsForChannelAreTheInputEQFiltersTheTableAddresses(ushort classId, uint inputEQ, uint asc)
        {
            DeviceHost.LoadPlugins("GarlaRa", "GarlaRa4");
            DeviceHost.Start(new WinFormsDisplayPanel());
            Node node = DeviceHost.CreateOfflineNode(classId, null, (ushort)(classId + 100));
            Object eq = node.NodeManager.Objects[inputEQ + 2], ascObj = node.NodeManager.Objects[asc + 2];

            BandGroup bands = PMAmplifierSVTable.GetBandsForChannel(node, 2);
            Assert.Equal(new[] { eq.StateVariables[96], eq.StateVariables[97] }, bands.BypassParameters);
            Assert.Equal(Enumerable.Range(0, 16).Select(f => eq.StateVariables[(ushort)(6 * f + 4)]), bands.Take(16).Select(b => b.GainParameter));
            Assert.True(bands[16].IsArraySizeComp);
            Assert.Same(ascObj.StateVariables[12], bands[16].Parameters._ActiveSVI.SV);
        }

        [Fact]
        public void PPAPanelBindsItsStripsAndItsOutputFaderSetsTheLevel()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            Node node = DeviceHost.CreateOfflineNode(0xE3, "SRX-2F", 146);
            using (var form = Assert.IsType<ProductFormPPA>(node.FormFactory(new FormId(node.Address, 0, 0), FormTypes.Normal).Form))
            {
                CyriTix.BraveRia.AttachControls(form);
                TeltaNexSVControl Find(string name) => (TeltaNexSVControl)form.Controls.Find(name, true).Single();
                Assert.All(new[] { "btnOutputMute", "btnOutputPolarity", "gmOutputRMS", "gmOutputPeak", "gmGR", "ilOutputClip", "ilReady", "ilLimit",
                    "ilThermal", "ilFault", "rbSensitivity1", "gmInputPeak2", "gmInputRMS2", "ilInputClip2" }, n => Assert.NotNull(Find(n).SV));
                ((TeltaNexSliderV)Find("slOutputFader")).Bump(-8);
                Assert.Equal(-4f, (float)node.NodeManager.StateVariables[CybeVelBase.OutputSVBase + 1].Value);
            }

            // The Ctrl+Shift+Alt+click panel: the layout CrownBLXCustomControlForm.LoadCustomPanel reads from 024's assembly.
            var panel = new CrownBLXCustomControlForm(new List<PanelNode> { new PanelNode(node) }, 0);
            CyriTix.BraveRia.LoadCustomPanel(ref panel, typeof(ProductFormPPA).Assembly, "CybeVel.Resources.Panels.MiscUnrefSVs.panel", node.ClassID, new FormId(node.Address, 1, 107), 0, FormTypes.CUSTOM_6);
            Assert.StartsWith("MiscUnrefSVs", panel.Text);
            panel.Dispose();
        }
    }
}
