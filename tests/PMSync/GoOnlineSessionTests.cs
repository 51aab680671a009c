/*
 * Runs one go-online session through PMNetworkSynchronizationMediator over mocks for two venue
 * nodes: node 1 is unmatched but detected online, and node 2 is matched. Entering the
 * synchronization mode builds a PMGoOnlineDriver through the driver factory mock, which captures
 * it. The synchronizer then sorts node 1 into NeedsSyncing and node 2 into Missing. Receiving
 * device 1's parameters and then leaving a mode ends the session, which is applied or cancelled
 * depending on the mode left. The theory checks the completion arguments and each node's Online
 * flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Moq;
using NetworkSynchronization;
using Xunit;

namespace Tests.PMSync
{
    public class GoOnlineSessionTests
    {
        /// <summary>
        /// The node mock has ClassID 11 and a fresh key, and SetupProperty lets Online keep
        /// whatever the session assigns so the test can read it back.
        /// </summary>
        private static Mock<INode> Node(ushort address, bool matched)
        {
            var node = new Mock<INode>();
            node.Setup(n => n.Address).Returns(address);
            node.Setup(n => n.IsMatched).Returns(matched);
            node.Setup(n => n.ClassID).Returns((ushort)11);
            node.Setup(n => n.Key).Returns(new Mock<IVenueElementKey>().Object);
            node.SetupProperty(n => n.Online);
            return node;
        }

        // Leaving for another mode applies the session; leaving the synchronization mode itself cancels it.
        // A device whose parameters could not be read does not come online.
        [Theory]
        [InlineData(PMOnlineControl.RunShow, false, false)]
        [InlineData(PMOnlineControl.NetworkSynchronization, true, false)]
        [InlineData(PMOnlineControl.RunShow, false, true)]
        public void ModeEnteredStartsASessionThatSortsNodesReceivesParametersAndCompletes(PMOnlineControl left, bool cancelled, bool requestFails)
        {
            // IoC.GetInstance is a static hook; it is swapped for one returning null and restored
            // in finally so that other tests see the original.
            var getInstance = IoC.GetInstance;
            IoC.GetInstance = (type, key) => null;
            try
            {
                // 1 is in the venue but not matched (needs syncing); 2 is matched, so no check runs for it (missing).
                var unmatched = Node(1, false);
                var matched = Node(2, true);
                // In the third data row RequestData throws, and the test expects node 1 to stay
                // offline with no error in the completion arguments.
                if (requestFails) unmatched.Setup(n => n.RequestData()).Throws(new InvalidOperationException("no reply"));
                var nodes = new[] { unmatched.Object, matched.Object };
                var root = new Mock<INodeCollection>();
                // The lambda makes each enumeration start a new enumerator over the array.
                root.Setup(r => r.GetEnumerator()).Returns(() => nodes.GetEnumerator());
                root.Setup(r => r.AllVenueDevices).Returns(Enumerable.Empty<IVenueDevice>());
                var aggregator = new Mock<INodeAggregator>();
                aggregator.Setup(x => x.VenueNodes).Returns(nodes);
                aggregator.Setup(x => x.Root).Returns(root.Object);
                foreach (var node in nodes)
                {
                    // For each node, lookups by key and by address both resolve to the same mock.
                    aggregator.Setup(x => x.GetByElementKey(node.Key)).Returns(node);
                    aggregator.Setup(x => x.GetByHiQnetAddress(node.Address)).Returns(node);
                }
                var detected = new Mock<IDetectedNode>();
                detected.Setup(d => d.NodeAddress).Returns((ushort)1);
                var discovery = new Mock<IDiscoveryManager>();
                discovery.Setup(d => d.NetMessaging).Returns(new Mock<IIQMessaging>().Object);
                // Only address 1 has a detected node; a loose Moq mock returns null for any call
                // left unset up, such as GetOnlineNode(2).
                discovery.Setup(d => d.GetOnlineNode(1)).Returns(detected.Object);
                var gui = new Mock<ISynchronizeInvoke>();
                // BeginInvoke runs the delegate at once on the calling thread, so work marshalled
                // to the GUI happens synchronously within the test.
                gui.Setup(g => g.BeginInvoke(It.IsAny<Delegate>(), It.IsAny<object[]>()))
                    .Callback<Delegate, object[]>((d, args) => d.DynamicInvoke(args));
                var events = new PMNetworkSyncEvents();
                var synchronizer = new ThreadsafeSynchronizer(null);
                var synchronizers = new Mock<IThreadsafeSynchronizerFactory>();
                synchronizers.Setup(f => f.Create(It.IsAny<INetworkSynchronizationMediator>())).Returns(synchronizer);
                PMGoOnlineDriver driver = null;
                var drivers = new Mock<IPMGoOnlineDriverFactory>();
                // The factory mock returns real driver parameters built with
                // NetworkSynchronizeSubscribeParms, whatever subscription parameters the mediator
                // passes.
                drivers.Setup(f => f.CreatePMGoOnlineDriverParms(false, aggregator.Object, discovery.Object, gui.Object, It.IsAny<ISubscribeParms>(), events))
                    .Returns(new PMGoOnlineDriverFactory().CreatePMGoOnlineDriverParms(false, aggregator.Object, discovery.Object, gui.Object, new NetworkSynchronizeSubscribeParms(), events));
                // Stores the driver as it is created, because TaskCompleted can only be hooked
                // once Handle has run the factory.
                drivers.Setup(f => f.CreateGoOnlineDriver(It.IsAny<IPMGoOnlineDriverParms>()))
                    .Returns<IPMGoOnlineDriverParms>(p => driver = new PMGoOnlineDriver(p));
                var modes = new Mock<IStateMachine>();
                // Only NetworkSynchronization is reported active; IsInMode returns false for other
                // modes.
                modes.Setup(m => m.IsInMode(PMOnlineControl.NetworkSynchronization)).Returns(true);
                aggregator.Setup(x => x.VenueDeviceCount).Returns(2);
                var mediator = new PMNetworkSynchronizationMediator(null, aggregator.Object, null, modes.Object, null, null, synchronizers.Object,
                    discovery.Object, gui.Object, null, new Mock<IEventAggregator>().Object, drivers.Object, events);
                // Before a session starts, no state machine exists for device 1.
                Assert.Null(mediator.FindDeviceStateMachine(1));

                // Sets the static performance-manager flag, which finally resets by reflection.
                ApplicationState.SetPerformanceManager();
                mediator.Handle(Mock.Of<IModeEnteredMessage>(m => m.CallingMode == (object)PMOnlineControl.NetworkSynchronization));
                GoOnlineArgs done = null;
                var completed = new ManualResetEvent(false);
                driver.TaskCompleted += (s, e) => { done = e; completed.Set(); };

                // WaitForSyncInitialization runs on another task with a 5-second limit, so a
                // session that never initializes fails the test instead of hanging it.
                Assert.True(Task.Run(() => events.WaitForSyncInitialization()).Wait(5000));
                Assert.Empty(synchronizer.Ok);
                Assert.Equal(new ushort[] { 1 }, synchronizer.NeedsSyncing);
                Assert.Equal(new ushort[] { 2 }, synchronizer.Missing);

                // The venue asks for device 1's state machine and receives its parameters.
                ((IRequestSendingStateMachine)mediator.FindDeviceStateMachine(1)).Receive();
                // left is RunShow in the rows that apply the session and NetworkSynchronization in
                // the row that cancels it.
                mediator.Handle(Mock.Of<IModeLeftMessage>(m => m.CallingMode == (object)left));

                Assert.True(completed.WaitOne(5000));
                Assert.Equal(cancelled, done.Cancel);
                Assert.Null(done.Error);
                // Nothing further is checked for a cancelled session.
                if (cancelled) return;
                unmatched.Verify(n => n.RequestData());
                // Node 1 comes online only when RequestData succeeded, and node 2, sorted as
                // missing, stays offline.
                Assert.Equal(!requestFails, unmatched.Object.Online);
                Assert.False(matched.Object.Online);
            }
            finally
            {
                typeof(ApplicationState).GetProperty("IsPerformanceManager").SetValue(null, false);
                IoC.GetInstance = getInstance;
            }
        }
    }
}
