extern alias london;

using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Moq;
using london::RALRAREX.Common;
using london::Storage.HiQnet;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.DevicePlugins
{
    public class SoundwebLondonTests
    {
        [Theory]
        [InlineData((ushort)11, typeof(BLU16))]
        [InlineData((ushort)127, typeof(BLU120))]
        [InlineData((ushort)126, typeof(BLU160))]
        [InlineData((ushort)125, typeof(BLU320))]
        [InlineData((ushort)310, typeof(BLU326))]
        [InlineData((ushort)124, typeof(BLU800))]
        [InlineData((ushort)309, typeof(BLU806))]
        public void LondonDefinitionIsFoundByClassIdAndCreatesItsNode(ushort classId, Type type)
        {
            Node n = ProductDefinitionNode.CreateNode(classId, 3, false, null, true);
            Assert.IsType(type, n);
            Assert.Equal(classId, n.ClassID);
            Assert.Equal("RALRAREX Audio", n.Brand);
        }

        [Fact]
        public void SwitchDefinitionIsFoundAndKeepsItsClassIdAndProductInfo()
        {
            // 019's Crown USP3 carries class id 23 too, and one test domain's registry keeps only one of them.
            Type t = typeof(GS724T);
            Assert.Equal(23, ProductDefinitionNode.Get(t).ClassId);
            var pi = new Mock<IProductInfo>().Object;
            var sw = (PassiveDevice)Activator.CreateInstance(t, (ushort)4, false, null, pi);
            Assert.Same(pi, sw.ProductInfo);
            Assert.Equal("GS724T", sw.ProductName);
        }

        [Fact]
        public void OverrideSignalNameExecutesUndoesAndStopsAtAMissingAddress()
        {
            Node n = ProductDefinitionNode.CreateNode(11, 5, false, null, true);
            VirtualDevice vd = n.VirtualDeviceFactory(1);
            n.VirtualDevices.Add(vd);
            Object o = n.ObjectFactory(100, 0x0102, 1);
            vd.Objects.Add(o);
            StateVariable sv = n.StateVariableFactory(7, 2, o);
            sv.DataType = eSvValueTypes.UTF8;
            sv.Value = "In 1";
            o.StateVariables.Add(sv);

            var nodes = new Mock<INodeAggregator>();
            nodes.Setup(a => a.GetByHiQnetAddress(5)).Returns(n);
            var engine = new Mock<ISignalFollowingEngine>();
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => t == typeof(INodeAggregator) ? (object)nodes.Object : engine.Object;
            try
            {
                var here = new StateVariableAddress(new IQNetAddress(5, o.Address), 2);
                var cmd = new UndoOverrideSignalName(new List<string> { "In 1" }, new List<string> { "Vocal" }, new List<StateVariableAddress> { here });
                Assert.True(cmd.Execute());
                Assert.Equal("Vocal", sv.Value);
                Assert.True(cmd.Unexecute());
                Assert.Equal("In 1", sv.Value);

                var gone = new StateVariableAddress(new IQNetAddress(5, o.Address), 9);
                var partly = new UndoOverrideSignalName(new List<string> { "In 1", "x" }, new List<string> { "Lead", "y" }, new List<StateVariableAddress> { here, gone });
                Assert.False(partly.Execute());
                Assert.Equal("Lead", sv.Value);
                engine.Verify(e => e.NeedNewSignalIDs(It.IsAny<ISoundwebLondonVirtualDevice>()), Times.Never);
            }
            finally
            {
                IoC.GetInstance = old;
            }
        }
    }
}
