/*
 * Drives a PMDeviceStateMediator for node address 5 through workflow modes and device-state
 * events, checking the tile's state, text, colour and enabled mode after each step. The active
 * mode is a captured local that the mocked state machine compares against, so reassigning it
 * changes what IsInMode reports. The test then hands the mediator a mode-entered message or raises
 * a node event so that it reads its inputs again.
 */
using System;
using System.Drawing;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Venue;
using Xunit;

namespace Tests.PMComponents
{
    // Device tiles on the venue: PMDeviceStateMediator reads the first matching row of
    // PMDeviceStateTable from the workflow mode, discovery and the node's own state.
    public class DeviceStateMediatorTests
    {
        [Fact]
        public void TileStateFollowsModeDiscoveryAndDeviceErrors()
        {
            var node = new Mock<INode>();
            node.SetupGet(n => n.Address).Returns((ushort)5);
            node.SetupGet(n => n.ClassName).Returns("PM-AMP");
            var ncm = new Mock<INodeAggregator>();
            ncm.Setup(n => n.GetByHiQnetAddress(5)).Returns(node.Object);
            var nodeEvents = new Mock<INodeEvents>();
            var dm = new Mock<IDiscoveryManager>();
            Enum mode = PMPreShowWorkflow.Offline;
            var state = new Mock<IStateMachine>();
            // IsInMode reads the variable mode at call time, so the later assignment to
            // MatchingDevices takes effect without a new setup.
            state.Setup(s => s.IsInMode(It.IsAny<Enum>())).Returns<Enum>(m => m.Equals(mode));
            var mediator = new PMDeviceStateMediator(ncm.Object, nodeEvents.Object, dm.Object, new Mock<IEventAggregator>().Object, state.Object, new ProductInfoCollection());

            // The state is asserted right after NodeAddress is set, while the mocked mode is
            // Offline and the node is not online.
            mediator.NodeAddress = 5;
            Assert.Equal(DeviceStateType.DeviceDiscoveredMismatched, mediator.DeviceState); // offline design, not matched
            Assert.Equal(DeviceStateEnabledType.OnlineAndOfflineMode, mediator.DeviceStateEnabled);

            mode = PMPreShowWorkflow.MatchingDevices;
            // The message's CallingMode is Offline, and IsInMode now answers true only for
            // MatchingDevices.
            var entered = new Mock<IModeEnteredMessage>();
            entered.SetupGet(m => m.CallingMode).Returns(PMPreShowWorkflow.Offline);
            mediator.Handle(entered.Object);
            Assert.Equal("OFFLINE", mediator.DeviceStateText);
            Assert.Equal(DeviceStateEnabledType.OfflineMode, mediator.DeviceStateEnabled);

            // the device comes online and reports an error: the tile turns yellow
            node.SetupGet(n => n.Online).Returns(true);
            // The stubbed CurrentDeviceState and the event argument carry the same state, so the
            // expected result holds whichever of the two the mediator reads.
            node.SetupGet(n => n.CurrentDeviceState).Returns(enDeviceState.Error);
            nodeEvents.Raise(e => e.DeviceStateChanged += null, (ushort)5, enDeviceState.Error);
            Assert.Equal(DeviceStateType.DeviceError, mediator.DeviceState);
            Assert.Equal(Color.Yellow, mediator.DeviceStateColor);

            // FatalError is expected to give dark red, a colour distinct from the yellow used for
            // Error.
            node.SetupGet(n => n.CurrentDeviceState).Returns(enDeviceState.FatalError);
            nodeEvents.Raise(e => e.DeviceStateChanged += null, (ushort)5, enDeviceState.FatalError);
            Assert.Equal(Color.DarkRed, mediator.DeviceStateColor);

            // Back to normal operation, the colour clears to transparent and the tile state
            // returns to discovered.
            node.SetupGet(n => n.CurrentDeviceState).Returns(enDeviceState.NormalOperation);
            nodeEvents.Raise(e => e.DeviceStateChanged += null, (ushort)5, enDeviceState.NormalOperation);
            Assert.Equal(Color.Transparent, mediator.DeviceStateColor);
            Assert.Equal(DeviceStateType.DeviceDiscovered, mediator.DeviceState); // healthy and synchronized
        }
    }
}
