/*
 * Checks that ArrayVolumeControlHelper.PopulateSVList, given a bandpass associated with an
 * amplifier channel, adds exactly one state-variable item: state variable 98 of that channel's EQ
 * object on a hand-built amplifier node. The node is added to the NodeCollectionManager singleton
 * before the call and carries the same key object as the mocked channel. The singleton is
 * destroyed in finally so that later tests do not see this node.
 */
using System.Collections.Generic;
using Foundation.Interfaces;
using Moq;
using PMComponents;
using TELTANEX.VALRIBEX.Storage;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.PMComponents
{
    public class ArrayVolumeControlHelperTests
    {
        /// <summary>An amplifier of class 76 whose channel 2 has its EQ object "9.35.2".</summary>
        private class AmpNode : Node
        {
            /// <summary>
            /// Builds one virtual device holding one object at the address converted from "9.35.2",
            /// with state variables 0 through 98, so index 98 exists for the assertion.
            /// </summary>
            public AmpNode(IVenueElementKey key)
                : base(7, false, null, false, key)
            {
                ClassID = 76;
                VirtualDevices.Add(VirtualDeviceFactory(0));
                Object o = ObjectFactory(0, PMAmplifierSVTableBasic.ConvertObjAddr("9.35.2"), 0);
                for (ushort id = 0; id < 99; id++) o.StateVariables.Add(StateVariableFactory(0, id, o));
                VirtualDevices[0].Objects.Add(o);
            }
        }

        [Fact]
        public void TheArraySpinnerOfAnAssociatedBandpassTakesItsChannelsArrayVolume()
        {
            var key = Mock.Of<IVenueElementKey>();
            var amp = new AmpNode(key);
            // The node must be in the collection before PopulateSVList runs, and the channel's
            // DeviceKey below is this same key object.
            NodeCollectionManager.CreateInstance().Add(amp);
            try
            {
                var channel = new Mock<IBandpass>();
                channel.As<IChannelData>().Setup(c => c.DeviceKey).Returns(key);
                channel.As<IChannelData>().Setup(c => c.ChannelNumber).Returns(2);
                // Moq's LINQ form makes IsAssociated return true and AssociatedBandpass return the
                // channel mock, whose IChannelData facet reports the key and channel 2.
                var bandpass = Mock.Of<IBandpass>(b => b.IsAssociated && b.AssociatedBandpass == channel.Object);

                var list = new List<IStateVariableItem>();
                ArrayVolumeControlHelper.PopulateSVList(list, bandpass);

                // Assert.Single fails unless exactly one item was added, and the cast requires
                // that item to be the controls' StateVariableItem.
                var item = (TELTANEX.VALRIBEX.Controls.StateVariableItem)Assert.Single(list);
                Assert.Same(amp.VirtualDevices[0].Objects[PMAmplifierSVTableBasic.ConvertObjAddr("9.35.2")].StateVariables[98], item.SV);   // the channel's array volume
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
