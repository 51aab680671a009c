/*
 * Exercises the measurement option view models against a real event aggregator, connection
 * manager, settings model and message manager. The network page splits the stored endpoint into
 * four octet boxes and a port, and it keeps the previous value when an entry is out of range.
 * Under auto-scan it selects the first app discovered. The options page writes coherence and delay
 * to the model only on accept and publishes one message per accepted change, while the timeout
 * goes straight to the message manager.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Measurement;
using Moq;
using Xunit;

namespace Tests.Measurement
{
    /// <summary>The measurement option pages' view models: address/port entry and the coherence/delay options.</summary>
    public class MeasurementSettingsTests
    {
        class Inbox : IHandle<MsrmtCohSettingsChanged>, IHandle<MsrmtDelaySettingsChanged>
        {
            public readonly List<object> Got = new List<object>();
            public void Handle(MsrmtCohSettingsChanged message) { Got.Add(message); }
            public void Handle(MsrmtDelaySettingsChanged message) { Got.Add(message); }
        }

        readonly Inbox _inbox = new Inbox();
        readonly EventAggregator _events = new EventAggregator();
        readonly SAPIConnectionManager _client;
        readonly MeasurementSettingsModel _model;
        readonly MeasurementMessageManager _manager;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own aggregator, inbox
        /// and model.
        /// </summary>
        public MeasurementSettingsTests()
        {
            _events.Subscribe(_inbox);
            _client = new SAPIConnectionManager(_events);
            _model = new MeasurementSettingsModel(_events);
            _manager = new MeasurementMessageManager(_events, _client, _model, new Mock<IStateMachine>().Object) { MsrmtTimeoutInterval = 20 };
        }

        MeasurementNetworkSettingsViewModel NetworkSettings()
        {
            return new MeasurementNetworkSettingsViewModel(_model, _client, new Mock<IMeasurementControlPanelViewModel>().Object, _manager, new Mock<IStateMachine>().Object, _events);
        }

        [Fact]
        public void Stored_address_reloads_into_the_boxes_and_only_a_real_change_is_dirty()
        {
            var stored = new IPEndPoint(IPAddress.Parse("192.168.1.20"), 26001);
            _model.AutoScanSmartApp = false;
            _model.AppEndPoint = stored;
            var vm = NetworkSettings();
            vm.LoadDataFromModel();
            Assert.Equal(new[] { "192", "168", "1", "20", "26001" }, new[] { vm.FirstIPAddr, vm.SecondIPAddr, vm.ThirdIPAddr, vm.FourthIPAddr, vm.PortNumberField });
            Assert.Equal(stored, vm.SelectedSmaartApp);
            // Dirtiness compares the boxes with what was loaded: changing the last octet marks the
            // page dirty, and typing the old value back clears it. SetForcedIsDirty then marks it
            // dirty again.
            Assert.False(vm.IsDirty);
            vm.FourthIPAddr = "21";
            Assert.True(vm.IsDirty);
            vm.FourthIPAddr = "20";
            Assert.False(vm.IsDirty);
            vm.SetForcedIsDirty();
            Assert.True(vm.IsDirty);
        }

        [Fact]
        public void Address_boxes_keep_octets_in_range_and_auto_scan_takes_the_first_app_found()
        {
            var vm = NetworkSettings();
            vm.FirstIPAddr = "10"; vm.SecondIPAddr = "0"; vm.PortNumberField = "4000";
            // Each rejected entry keeps the previous text: 0 and 255 for the first octet, a
            // non-number for the second and 65536 for the port leave 10, 0 and 4000.
            vm.FirstIPAddr = "0"; vm.FirstIPAddr = "255"; vm.SecondIPAddr = "x"; vm.PortNumberField = "65536";
            Assert.Equal(new[] { "10", "0", "4000" }, new[] { vm.FirstIPAddr, vm.SecondIPAddr, vm.PortNumberField });
            string error;
            Assert.True(vm.Validate(out error));

            vm.AutoScanSmartApplication = true;
            vm.SelectedSmaartApp = new IPEndPoint(0, 0);
            Assert.False(vm.Validate(out error));
            Assert.Equal("No Smaart application discovered", error);

            vm.DiscoveredSmaartApps.Clear();
            var first = new IPEndPoint(IPAddress.Parse("192.168.1.20"), 26000);
            vm.Handle(new PMSmaartAppDiscovered { SmaartAPI = first });
            // This repeats the first address with another port; after three announcements the list
            // holds two entries, and the first one announced stays selected.
            vm.Handle(new PMSmaartAppDiscovered { SmaartAPI = new IPEndPoint(first.Address, 26001) });
            vm.Handle(new PMSmaartAppDiscovered { SmaartAPI = new IPEndPoint(IPAddress.Parse("192.168.1.21"), 26000) });
            Assert.Equal(2, vm.DiscoveredSmaartApps.Count);
            Assert.Equal(first, vm.SelectedSmaartApp);
            Assert.True(vm.Validate(out error));
        }

        [Fact]
        public void Options_are_written_on_accept_and_each_change_is_announced_once()
        {
            var vm = new MeasurementSettingsViewModel(_model, new Mock<IPMPreferences>().Object, _manager, _events);
            Assert.False(vm.IsDirty);
            vm.CoherenceBlanking = "150";
            vm.DelayChange = 0f;
            // 150 is out of range and a delay of 0 does not dirty the page either, so accept
            // reports that nothing was written.
            Assert.False(vm.IsDirty);
            Assert.False(vm.AcceptChanges());

            vm.CoherenceBlanking = "40";
            vm.TimeoutInterval = "35";
            // The timeout reaches the message manager as soon as it is set, before any accept.
            Assert.Equal(35, _manager.MsrmtTimeoutInterval);
            Assert.True(vm.AcceptChanges());
            Assert.Equal(40, _model.CoherenceBlanking);
            Assert.IsType<MsrmtCohSettingsChanged>(Assert.Single(_inbox.Got));

            vm.DelayChange = 0.5f;
            vm.CancelChanges();
            // Cancel restores the model's delay value, which is 0.02 here.
            Assert.Equal(0.02f, vm.DelayChange);
            vm.DelayChange = 0.5f;
            Assert.True(vm.AcceptChanges());
            Assert.Equal(0.5f, _model.DelayChange);
            Assert.IsType<MsrmtDelaySettingsChanged>(_inbox.Got[1]);
            // The second accept publishes only the delay message; the coherence value accepted
            // earlier is not announced again.
            Assert.Equal(2, _inbox.Got.Count);
        }
    }
}
