/*
 * Tests the pages of the shell's options dialog, each a view model built on a mocked options
 * container. Both Prefs and PMPrefs on the container return one PMPreferences object, so whatever
 * a page writes can be read straight from that object. The warnings dialog maps a flags value onto
 * tick boxes and back. The other pages write to the preferences and report to the container, to an
 * event aggregator or to the running application. Where a page reacts to a WPF event, the test
 * calls the handler itself.
 */
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Moq;
using PMShell.Options;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.PMShell
{
    public class OptionsPagesTests
    {
        [Fact]
        public void CustomizeWarningsShowsTheStoredFlagsAndAcceptKeepsOnePriority()
        {
            var dialog = new CustomizeWarningsDialogViewModel();
            dialog.UserOptions = WarningOptions.ErrorType | WarningOptions.DeviceCategory | WarningOptions.LowPriority;
            Assert.True(dialog.ErrorType && dialog.DeviceCategory && dialog.LowPriority);
            Assert.False(dialog.WarningType || dialog.ProtocolCategory || dialog.HighPriority);

            // A higher priority wins over a lower one; type and category flags are kept as ticked.
            dialog.HighPriority = true;
            dialog.ProtocolCategory = true;
            // HighPriority and LowPriority are both ticked at this point, and the accepted flags
            // keep HighPriority alone.
            dialog.AcceptCustomizedWarnings();
            Assert.Equal(WarningOptions.ErrorType | WarningOptions.DeviceCategory | WarningOptions.ProtocolCategory | WarningOptions.HighPriority,
                dialog.UserOptions);

            // New flags replace the priority shown before, so only one stays ticked.
            dialog.UserOptions = WarningOptions.WarningType | WarningOptions.MediumPriority;
            Assert.True(dialog.MediumPriority && dialog.WarningType);
            Assert.False(dialog.ErrorType || dialog.HighPriority);
        }

        /// <summary>
        /// Returns the mock rather than its Object, so a test can verify calls such as
        /// NetworkConfigChanged afterwards.
        /// </summary>
        static Mock<IPMSupportOptions> Container(PMPreferences prefs)
        {
            var container = new Mock<IPMSupportOptions>();
            container.Setup(c => c.Prefs).Returns(prefs);
            container.Setup(c => c.PMPrefs).Returns(prefs);
            return container;
        }

        [Fact]
        public void NetworkPageStoresOnlyValidValuesAndAppliesThemToThePreferences()
        {
            var prefs = new PMPreferences { MeterSubscriptionRate = 100 };
            var container = Container(prefs);
            var page = new NetworkSettingsViewModel(container.Object);

            page.MeterRateTracker = 40;                      // below 50: dropped, but still a config change
            Assert.Equal(100, prefs.MeterSubscriptionRate);
            page.MeterRateTracker = 250;
            Assert.Equal(250, prefs.MeterSubscriptionRate);
            // Two calls for two assignments: the rejected 40 is counted as well as the stored 250.
            container.Verify(c => c.NetworkConfigChanged(page), Times.Exactly(2));

            // (HiQnetAddress's setter names the WPF message box, which Mono cannot load.)
            page.MatchingPreservesOnlineHiQnetAddress = true; // venue and online choices stay opposite
            Assert.False(page.MatchingPreservesVenueHiQnetAddress);
            Assert.False(prefs.MatchDevicesUsesVenueNodeAddresses);
        }

        [Fact]
        public void WindowPageAppliesThePanelModeToPreferencesAndToTheRunningApplication()
        {
            var prefs = new PMPreferences();
            var page = new WindowSettingsViewModel(Container(prefs).Object);
            // DeviceFormDisplayMode is static, so it is saved here and restored in finally to keep
            // the change from reaching other tests.
            var mode = TeltaNexApplication.DeviceFormDisplayMode;
            try
            {
                page.DeviceBasic = true;
                Assert.Equal(FormTypes.Basic, prefs.DevicePanel_DefaultMode);
                Assert.Equal(FormTypes.Basic, TeltaNexApplication.DeviceFormDisplayMode);
                page.RecycleDevicePanel = true;
                Assert.True(prefs.RecycleDevicePanel);
            }
            finally
            {
                TeltaNexApplication.DeviceFormDisplayMode = mode;
            }
        }

        [Fact]
        public void ConnectivityPageRebuildsItsListWhenTheAddDialogReportsAndRemovesTheSelectedEntry()
        {
            var prefs = new PMPreferences();
            var container = Container(prefs);
            var events = new Caliburn.Micro.EventAggregator();
            var page = new NetworkConnectivityViewModel(container.Object, new Mock<IAddNetworkConnection>().Object, events);

            // The list is cleared first so it holds exactly the entry added next, a tab-separated
            // line whose first field becomes IPAddr.
            prefs.EthernetInfo.Clear();
            prefs.EthernetInfo.Add("192.168.1.20\t00-11-22-33-44-55\tStatic\tEthernet\tWired");
            // Publishing AddConnectionEvent, as the add dialog would, is what the page answers by
            // rebuilding its list from prefs.EthernetInfo.
            events.Publish(new AddConnectionEvent(), null);
            Assert.Equal("192.168.1.20", Assert.Single(page.EthernetInterface).IPAddr);
            Assert.True(page.ChangedNetworkConfig);

            // "All Adapters" stands for every adapter, so it is listed alone.
            prefs.EthernetInfo.Add("All Adapters");
            events.Publish(new AddConnectionEvent(), null);
            Assert.Equal(NICItem.AllAdapters, Assert.Single(page.EthernetInterface));

            // Both the index and the text are set because RemoveConnection takes no argument and
            // works from the page's selection.
            page.EthernetInterfaceIndex = 0;
            page.SelectedEthernetInterface = "All Adapters";
            page.RemoveConnection();
            Assert.DoesNotContain("All Adapters", prefs.EthernetInfo);
            Assert.Equal("192.168.1.20", Assert.Single(page.EthernetInterface).IPAddr);
            // Three reports are expected across the two published events and the removal.
            container.Verify(c => c.NetworkConfigChanged(It.IsAny<object>()), Times.Exactly(3));
        }

        [Fact]
        public void SpeakerPageFallsBackToLetPMDecideForARackNoLongerOffered()
        {
            var prefs = new PMPreferences { DefaultRack = "VRack12000" };
            var page = new SpeakerSettingsViewModel(Container(prefs).Object);
            // The page reads the preferences when its view loads (a WPF event: called directly here).
            var loaded = typeof(SpeakerSettingsViewModel).GetMethod("OnViewLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            loaded.Invoke(page, new object[] { null });
            Assert.Equal("VRack12000", page.DefaultRack);
            // The fallback choice is the last entry of DefaultRackChoices.
            Assert.Equal("<Let PM decide>", page.DefaultRackChoices[page.DefaultRackChoices.Count - 1]);

            prefs.DefaultRack = "RackNoLongerMade";
            loaded.Invoke(page, new object[] { null });
            // A stored rack that is missing from the choices is replaced in the preferences
            // themselves, not only on the page.
            Assert.Equal("<Let PM decide>", prefs.DefaultRack);
        }

        class VenueListener : Caliburn.Micro.IHandle<VenueDisplayOptionsMessage>
        {
            /// <summary>
            /// Keeps messages in arrival order, so the test can check both what was sent and in
            /// which order.
            /// </summary>
            public readonly System.Collections.Generic.List<VenueDisplayOptionsMessage> Heard = new System.Collections.Generic.List<VenueDisplayOptionsMessage>();
            public void Handle(VenueDisplayOptionsMessage message) { Heard.Add(message); }
        }

        [Fact]
        public void GeneralPageStoresTheNameOptionsAndTellsTheVenueBothWhenPreferencesAreApplied()
        {
            var prefs = new PMPreferences();
            var events = new Caliburn.Micro.EventAggregator();
            var page = new GeneralSettingsViewModel(Container(prefs).Object, new Mock<global::PMShell.Interfaces.ICrashReporterOption>().Object, events);
            var venue = new VenueListener();
            events.Subscribe(venue);

            page.ShowContainerNames = true;
            page.DisplayBandwidthInOctaves = true;
            // DisplayBandwidthInOctaves is stored under the preference ConvertQtoBandwidth.
            Assert.True(prefs.ShowContainerNames && prefs.ConvertQtoBandwidth);

            // Applying preferences sends two messages, the device-name one first, and each carries
            // the current flags: container names shown, device names not.
            page.Handle(new ApplicationPreferencesEvent());
            Assert.Equal(new[] { VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.DisplayDeviceName, VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.ContainerName },
                venue.Heard.ConvertAll(m => m.OptionChanged).ToArray());
            Assert.All(venue.Heard, m => Assert.True(m.IsShowingContainerNames && !m.IsShowingDeviceNames));
        }
    }
}
