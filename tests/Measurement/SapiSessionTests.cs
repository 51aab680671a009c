using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Measurement;
using MeasurementServer;
using Xunit;

namespace Tests.Measurement
{
    /// <summary>Measurement's SAPI session against the stand-in measurement server on loopback.</summary>
    public class SapiSessionTests : IDisposable
    {
        class Inbox : IHandle<MsrmtMsgReceived>, IHandle<PMSmaartAppDiscovered>
        {
            readonly BlockingCollection<object> _got = new BlockingCollection<object>();
            public void Handle(MsrmtMsgReceived message) { _got.Add(message.Message); }
            public void Handle(PMSmaartAppDiscovered message) { _got.Add(message); }
            public T Next<T>() where T : class
            {
                object o;
                while (_got.TryTake(out o, 5000))
                    if (o is T) return (T)o;
                throw new TimeoutException(typeof(T).Name);
            }
        }

        const SAPI_GROUP_TYPE Xfer = SAPI_GROUP_TYPE.SAPI_TRANSFER_GROUP;
        readonly SapiServer _server = new SapiServer(IPAddress.Loopback);
        readonly Inbox _inbox = new Inbox();
        readonly SAPIConnectionManager _client;

        public SapiSessionTests()
        {
            _server.AddGroup(1, "Xfer", 2.5f, "Mic 1", "Mic 2");
            _server.AddGroup(0, "Spec", 0f, "RTA 1");
            var events = new EventAggregator();
            events.Subscribe(_inbox);
            _client = new SAPIConnectionManager(events);
        }

        public void Dispose()
        {
            _client.CloseSmaartComm();
            _server.Dispose();
        }

        void Connect()
        {
            _server.Start(0, 0);
            Assert.True(_client.OpenSmaartComm(IPAddress.Loopback, _server.Port, 20));
        }

        T Ask<T>(T request) where T : class, ISAPIMsg
        {
            _client.SendSmaartRequest(request.CommandID, request);
            return _inbox.Next<T>();
        }

        [Fact]
        public void Discovers_the_server_at_the_configured_address()
        {
            _server.Start(0, 25000);
            _client.DiscoveryAddress = IPAddress.Loopback;
            _client.SendBroadcastMessage();
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, _server.Port), _inbox.Next<PMSmaartAppDiscovered>().SmaartAPI);
        }

        [Fact]
        public void Connects_gets_the_echo_and_disconnects()
        {
            Connect();
            Assert.True(_client.IsSmaartConnectionActive);
            Assert.StartsWith("test:test", _inbox.Next<SAPICmdEcho>().OutputMsg);
            _client.CloseSmaartComm();
            Assert.False(_client.IsSmaartConnectionActive);
            var port = _server.Port;
            _server.Dispose();
            Assert.False(_client.OpenSmaartComm(IPAddress.Loopback, port, 20));
        }

        [Fact]
        public void Reads_api_and_application_versions()
        {
            Connect();
            Assert.Equal(new[] { "1" }, Ask(new SAPICmdGetAPIVersions()).SupportedAPIVersion);
            Assert.Equal(_server.Version, Ask(new SAPICmdGetSmaartVersion()).SmaartVersion);
        }

        [Fact]
        public void Lists_groups_gets_status_and_sets_the_current_one()
        {
            Connect();
            Assert.Equal(new[] { "Xfer" }, Ask(new SAPICmdGroupGetNames { GroupTypeInput = Xfer }).GroupNamesOutput);
            var status = Ask(new SAPICmdGroupGetStatus { GroupTypeInput = Xfer, GroupNameInput = "Xfer" });
            Assert.Equal(new[] { "Mic 1", "Mic 2" }, status.Channels);
            Assert.Empty(status.RunningChannels);
            _server.AddGroup(1, "Xfer 2", 0f, "Mic 3");
            Assert.Equal("Xfer 2", Ask(new SAPICmdGroupSetCurrent { GroupTypeInput = Xfer, CurrentGroupNameInOut = "Xfer 2" }).CurrentGroupNameInOut);
            Assert.Equal("Xfer 2", Ask(new SAPICmdGroupGetCurrent { GroupTypeInput = Xfer }).CurrentGroupNameOutput);
        }

        [Fact]
        public void Starts_reads_data_and_stops_a_measurement()
        {
            Connect();
            Assert.Equal("Mic 1", Ask(new SAPICmdMeasStart { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" }).MeasNameOutput);
            Assert.Equal(new[] { "Mic 1" }, Ask(new SAPICmdGroupGetStatus { GroupTypeInput = Xfer, GroupNameInput = "Xfer" }).RunningChannels);
            // A 16k FFT transfer measurement: four blocks of 8191 bins, more than one read brings.
            var data = Ask(new SAPICmdMeasGetData { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" });
            Assert.Equal("Mic 1", data.MeaDataOutput.ChannelName);
            Assert.Equal(new[] { 8191, 8191, 8191, 8191 }, data.OutputBlocks.Select(b => b.Data.Length));
            Ask(new SAPICmdMeasStop { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" });
            Assert.Empty(Ask(new SAPICmdGroupGetStatus { GroupTypeInput = Xfer, GroupNameInput = "Xfer" }).RunningChannels);
        }

        [Fact]
        public void Turns_the_generator_on_sets_its_level_and_turns_it_off()
        {
            Connect();
            Ask(new SAPICmdGeneratorStart());
            Assert.Equal(-12.5f, Ask(new SAPICmdGeneratorSetLevel { InputGain = -12.5f }).OutputGain);
            var status = Ask(new SAPICmdGeneratorGetStatus());
            Assert.True(status.IsOnOutput);
            Assert.Equal(-12.5f, status.GainOutput);
            Ask(new SAPICmdGeneratorStop());
            Assert.False(Ask(new SAPICmdGeneratorGetStatus()).IsOnOutput);
        }

        [Fact]
        public void Finds_the_delay_and_setting_it_aligns_the_phase()
        {
            Connect();
            Ask(new SAPICmdMeasStart { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" });
            Ask(new SAPICmdGeneratorStart());
            var found = Ask(new SAPICmdDelayFind { MeasNameInput = "Mic 1" }).DelayOutput;
            Assert.Equal(2.5f, found);
            Assert.Equal(found, Ask(new SAPICmdDelaySet { MeasNameInput = "Mic 1", DelayInOut = found }).DelayInOut);
            var phase = Ask(new SAPICmdMeasGetData { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" }).OutputBlocks[2].Data;
            Assert.All(phase, p => Assert.Equal(0f, p));
        }
    }
}
