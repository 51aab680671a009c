using System.Linq;
using PanelHost;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Amp
{
    public class AmpTableTests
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
    }
}
