/*
 * Tests for the utilities around VELROVEL nodes. They check that Performer hands save and load to
 * a pluggable IFileOperation, that visitors take a virtual device out of a hub slot, and that a
 * facade assembles the list of views for each screen mode. HubWithSlots builds a hub whose device
 * list index matches the slot number. The removal test subscribes to a static event and
 * unsubscribes in a finally block, so its handler cannot stay attached for later tests.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using CYNERIO.Utilities;
using CYNERIO.Utilities.VELROVEL_Visitor;
using Foundation.Interfaces.VELROVEL;
using TELTANEX.VELROVEL.Storage;
using Xunit;

namespace Tests.Wireless
{
    public class WirelessUtilitiesTests
    {
        private class RecordingOperation : IFileOperation
        {
            /// <summary>
            /// Records calls in order, so the test can check that each Performer operation reaches
            /// the strategy once and in sequence.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public void Save() { Calls.Add("save"); }
            public void Load() { Calls.Add("load"); }
        }

        /// <summary>
        /// A do-nothing properties grid deriving from ViewAware, so the facade can return it as one
        /// of its views.
        /// </summary>
        private class Grid : ViewAware, global::Foundation.Interfaces.IPropertiesGrid { public void RevertToDefault() { } }

        private class ScreenFactory : IAKG4ScreenFactory
        {
            /// <summary>
            /// Returns a new ViewAware on every call, so only the grid can be checked by identity.
            /// </summary>
            public object CreateVELROVELSubScreen(ScreenMode mode) { return new ViewAware(); }
        }

        private static VELROVELNode HubWithSlots()
        {
            // The address is non-zero because a hub at address 0 is refused by the removal
            // visitor.
            var hub = new VELROVELNode(9, false, null, false);
            // Index 0 holds the hub's own device, while indices 1 and 2 hold slots 1 and 2.
            hub.VirtualDevices.Add(new VD_HUB4000Q(hub));
            hub.VirtualDevices.Add(new VD_DSR700(hub, 1));
            hub.VirtualDevices.Add(new VD_IVM4(hub, 2));
            return hub;
        }

        [Fact]
        public void PerformerSavesAndLoadsThroughItsStrategy()
        {
            var op = new RecordingOperation();
            var performer = new Performer();
            performer.SetDataStratagy(op);
            Assert.True(performer.PerformSaveOperation());
            Assert.True(performer.PerformLoadOperation());
            Assert.Equal(new[] { "save", "load" }, op.Calls);
        }

        [Fact]
        public void RemoveVDFromHubTakesTheSlotDeviceAndItsIcon()
        {
            var hub = HubWithSlots();
            var dsr = (VD_DSR700)hub.VirtualDevices[1];
            var removedIcons = new List<byte>();
            System.Action<byte, IAKGHubNode> onIcon = (slot, node) => removedIcons.Add(slot);
            // VenueIconRemoved is static, so the subscription must be undone in the finally block
            // below.
            CommonFunctions.VenueIconRemoved += onIcon;
            try
            {
                var visitor = new RemoveVDFromHub(null, new EventAggregator());
                Assert.True(visitor.Visit(hub, 1));
                Assert.Equal(new byte[] { 1 }, removedIcons);
                // The slot's entry becomes null instead of being removed, so the other devices
                // keep their indices.
                Assert.Null(hub.VirtualDevices[1]);
                // The removed device is also disposed, which clears its object tree.
                Assert.Null(dsr.ObjectsDict);
                Assert.NotNull(hub.VirtualDevices[0]);
                // Slots outside 1..8 and a hub at address 0 are refused.
                Assert.False(visitor.Visit(hub, 9));
                Assert.False(visitor.Visit(new VELROVELNode(0, false, null, false), 2));
            }
            finally
            {
                CommonFunctions.VenueIconRemoved -= onIcon;
            }

            var association = new RemoveOnlyAssociation();
            // Slot 0 is refused, and slot 2 succeeds only once: afterwards VDs is empty and a
            // repeat visit returns false.
            Assert.False(association.Visit(hub, 0));
            Assert.True(association.Visit(hub, 2));
            Assert.Empty(hub.VDs);
            Assert.False(association.Visit(hub, 2));
        }

        [Fact]
        public void ViewCreaterFacadeBuildsTheViewsOfAMode()
        {
            var grid = new Grid();
            var facade = new VELROVELViewCreaterFacade(new ScreenFactory(), grid);
            // HardwareScreen yields only the grid, while BuildScreen yields two views with the
            // grid second.
            Assert.Same(grid, facade.CreateViews(ScreenMode.HardwareScreen).Single());
            var build = facade.CreateViews(ScreenMode.BuildScreen);
            Assert.Equal(2, build.Count);
            Assert.Same(grid, build[1]);
            Assert.Single(facade.CreateViews(ScreenMode.PreviewScreen));
            // BandScreen gives an empty list but Home gives null, so callers must handle the two
            // cases separately.
            Assert.Empty(facade.CreateViews(ScreenMode.BandScreen));
            Assert.Null(facade.CreateViews(ScreenMode.Home));
        }
    }
}
