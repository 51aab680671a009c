/*
 * Opens the DSi2 product panel on an offline node of class 0xFF17 and checks binding both ways. A
 * fader bump writes the channel level, and a change to the mute variable shows up on the mute
 * button. Each channel's variables are found with DSi2.SVID from the channel number and a channel
 * parameter.
 */
using System.Linq;
using Foundation;
using PanelHost;
using RalbeLor;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.Amp
{
    public class RalbeLorPanelTests
    {
        [Fact]
        public void DSi2PanelOpensOfflineItsFaderSetsTheLevelAndItsMuteFollowsTheMuteSV()
        {
            DeviceHost.Start(new WinFormsDisplayPanel());
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            Node node = DeviceHost.CreateOfflineNode(0xFF17, null, 50);
            Assert.False(node.Online);
            StateVariable level2 = node.NodeManager.StateVariables[DSi2.SVID(2, DSi2.ChannelSV.Level)];
            StateVariable mute3 = node.NodeManager.StateVariables[DSi2.SVID(3, DSi2.ChannelSV.Mute)];

            using (var form = Assert.IsType<ProductFormDSi2>(node.FormFactory(new FormId(node.Address, 0, 0), FormTypes.Normal).Form))
            {
                // Channel 2's fader is checked against channel 2's level variable.
                var fader = (TeltaNexSliderV)form.Controls.Find("slFader2", true).Single();
                // Three steps down leave the level at -1.5.
                fader.Bump(-3);
                Assert.Equal(-1.5f, (float)level2.Value);

                var mute = (TeltaNexOnOffButton)form.Controls.Find("btnMute3", true).Single();
                Assert.False(mute.State);
                // The mute variable holds a byte, so it is written as (byte)1. This sets it on
                // from the model side rather than through the button.
                mute3.SetValue(null, (byte)1);
                Assert.True(mute.State);
            }
        }
    }
}
