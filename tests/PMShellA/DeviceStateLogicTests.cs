/*
 * Checks that DeviceStateLogic resolves its node strings to devices in the NodeCollectionManager
 * singleton once GoActive is called. It then evaluates them against its event list under "one" or
 * "all" logic, and raises DeviceStateChanged when a watched device goes offline. The singleton is
 * created here and destroyed in the finally block, so later tests start without these two amps.
 */
using Components;
using Foundation.Interfaces;
using Moq;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.PMShellA
{
    public class DeviceStateLogicTests
    {
        private static Node Amp(ushort address, string key)
        {
            var k = new Mock<IVenueElementKey>();
            k.Setup(x => x.ToXmlAttributeString()).Returns(key);
            // Each amp starts online and carries one named fault, Thermal, on attribute id 7.
            // Setting that attribute to 4 below is what puts the amp into the fault.
            return new Node(address, true, null, false, k.Object) { Faults = new[] { new NodeFaultAttribute("Thermal", 7, 0, 0x4) } };
        }

        [Fact]
        public void LogicLightWatchesItsDevicesForOfflineAndNamedFaults()
        {
            Node amp = Amp(5, "amp-5"), other = Amp(6, "amp-6");
            var ncm = NodeCollectionManager.CreateInstance();
            ncm.Add(amp);
            ncm.Add(other);
            try
            {
                var logic = new DeviceStateLogic { Logic = "one" };
                logic.Nodes.Add(DeviceStateLogic.GetNodeString(amp));
                logic.Nodes.Add(DeviceStateLogic.GetNodeString(other));
                logic.NodeEventList.Add(DeviceStateLogic.OFFLINE_STR);
                logic.NodeEventList.Add("Thermal");
                int raised = 0;
                logic.DeviceStateChanged += () => raised++;
                logic.GoActive();
                Assert.Same(other, logic.GetNode("amp-6"));
                // Neither device is offline or in a listed fault yet, so even "one" logic is
                // false.
                Assert.False(logic.Evaluate());

                amp.ProcessNodeFaultAttributes(new[] { new ATTRIB_DATA { ID = 7, Val = 4 } });
                Assert.True(logic.Evaluate());      // one device in a listed fault
                logic.Logic = "all";
                Assert.False(logic.Evaluate());     // the other one is fine

                other.Online = false;
                Assert.Equal(1, raised);
                Assert.True(logic.Evaluate());

                // After Deactivate the logic no longer hears its nodes, so bringing the node back
                // online leaves the count at one.
                logic.Deactivate();
                other.Online = true;
                Assert.Equal(1, raised);
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
