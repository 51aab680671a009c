/*
 * Defines a test product under class id 0x7F01 and checks that the product factory builds it from
 * that id, that its gain object is found by address, and that a state variable reports a repeated
 * value once. Of its two virtual devices, only the second holds a gain object, with one float
 * state variable bounded from -80 to 10.
 */
using System.Collections.Generic;
using Foundation;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.Storage
{
    /// <summary>
    /// Registers the class under id 0x7F01 with the name Test Amp, which CreateNode and ClassName
    /// then use.
    /// </summary>
    [ProductDefinitionNode(0x7F01, "Test Amp", "Test", "TA-1", "", "", "", "")]
    public class TestAmpNode : Node
    {
        public TestAmpNode(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
            VirtualDevices.Add(VirtualDeviceFactory(0));
            VirtualDevices.Add(VirtualDeviceFactory(1));
        }

        public override VirtualDevice VirtualDeviceFactory(byte vdIndex)
        {
            VirtualDevice vd = base.VirtualDeviceFactory(vdIndex);
            if (vdIndex == 1)
            {
                // Object 10 at address 0x000100 in virtual device 1. The test finds it through
                // IQNetAddress(5, 0x01000100), with the device index 1 in the top byte above
                // 0x100.
                Object gain = ObjectFactory(10, 0x000100, vdIndex);
                gain.Parent = vd;
                StateVariable sv = StateVariableFactory(20, 0, gain);
                sv.DataType = eSvValueTypes.F32;
                sv.Min = -80f;
                sv.Max = 10f;
                gain.StateVariables.Add(sv);
                vd.Objects.Add(gain);
            }
            return vd;
        }
    }

    public class ObjectModelTests
    {
        [Fact]
        public void NodeFoundByClassIdIsBuiltAndNotifiesStateVariableChanges()
        {
            Node node = ProductDefinitionNode.CreateNode(0x7F01, 5, false, null, false);

            Assert.IsType<TestAmpNode>(node);
            Assert.Equal("Test Amp", node.ClassName);
            Assert.NotNull(node.NodeManager);
            Object gain = node.FindObjectByAddress(new global::Utilities.IQNetAddress(5, 0x01000100));
            Assert.Same(node, gain.Node);
            StateVariable sv = gain.StateVariables[0];

            var seen = new List<eSvChangeType>();
            sv.SvChanged += (sender, changed, type) => seen.Add(type);
            // Setting -6.5 first as a double and then as a float raises a single ValueChanged, and
            // the value reads back as the float -6.5.
            sv.Value = -6.5;
            sv.Value = -6.5f;

            Assert.Equal(eSvChangeType.ValueChanged, Assert.Single(seen));
            Assert.Equal(-6.5f, sv.Value);
            Assert.Equal(new global::Utilities.IQNetAddress(5, 1, 0x100), sv.Address);
        }
    }
}
