/*
 * Creates a WelneTix AVB node in the shared collection, produces audio from its first signal into
 * a talker stream and slot, and lets channel 1 consume that stream. The channel must report the
 * route and slot, with listener stream 1 as the only configured listener. Clearing the route must
 * reset the channel and unconfigure both the listener and talker streams.
 */
using System.Linq;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using WelneTix;
using Xunit;

namespace Tests.WelneTix
{
    public class WelneTixAvbTests
    {
        [Fact]
        public void ASignalRoutedToAChannelOverAvbShowsThereAndClearingTheRouteFreesBothStreams()
        {
            NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            // The node's key comes from the factory because TryConsumeAudio is given that key.
            var node = new WelneTixAVB(63, false, null, false) { Key = VenueElementKeyFactory.Instance.MakeNewKey(global::Foundation.VenueElementKeyType.Node) };
            NodeCollectionManager.Instance.Add(node);
            IEthernetAVB avb = node.EthernetAVB;
            var channel = (AvbChannel)avb.Channels[1];
            Assert.Equal("None", channel.RoutingState);

            // The talker and slot produced here are passed straight into the consume call.
            Assert.True(avb.TryProduceAudio(avb.Signals[0], out IHiQNetAVBTalkerStream talker, out ushort slot));
            Assert.True(avb.TryConsumeAudio(talker, slot, node.Key, channel));
            Assert.True(channel.IsRoutedToAvb);
            Assert.Equal(1, channel.RoutedSlotValue);
            Assert.Equal("Channel 1", channel.RoutingState);
            Assert.Same(avb.ListenerStreams[1], avb.ConfiguredListenerStreams.Single());

            channel.ClearRoute();
            Assert.Equal("None", channel.RoutingState);
            Assert.False(channel.IsRoutedToAvb);
            Assert.Empty(avb.ConfiguredListenerStreams);
            Assert.False(talker.IsConfigured);
        }
    }
}
