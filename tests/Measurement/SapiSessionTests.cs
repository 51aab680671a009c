/*
 * Tests the measurement client against a SapiServer on loopback that holds a transfer group "Xfer"
 * (value 2.5, channels Mic 1 and Mic 2) and a group "Spec". Replies the client receives are
 * published on a Caliburn.Micro EventAggregator and collected by Inbox, whose Next<T> discards
 * other items until one of type T arrives. Connect starts the server and links
 * MeasurementMessageManager to it through the settings' endpoint. Ask sends a request directly
 * through SAPIConnectionManager and waits for a reply of the same type. Dispose disconnects the
 * manager before disposing the server.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
        /// <summary>
        /// An IStateMachine that ignores every call and reports no mode as active, so the manager
        /// can run without real modes.
        /// </summary>
        class NoModes : IStateMachine
        {
            public void StartNewTree(Enum root) { }
            public void AppendToTree(Enum mode, Enum parent) { }
            public void ChangeMode(Enum mode) { }
            public bool IsInMode(Enum mode) { return false; }
            public void Subscribe(object subscriber, Enum mode) { }
            public void Unsubscribe(object subscriber, Enum mode) { }
            public void RevertToDefault() { }
        }

        /// <summary>
        /// Queues each received message's payload and each discovery event. Next&lt;T&gt; waits up
        /// to 5000 ms per item, permanently drops items of other types, and throws a
        /// TimeoutException naming T once the queue stays empty.
        /// </summary>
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
        /// <summary>
        /// The server's port is read back through Port after Start, rather than being fixed here.
        /// </summary>
        readonly SapiServer _server = new SapiServer(IPAddress.Loopback);
        readonly Inbox _inbox = new Inbox();
        readonly EventAggregator _events = new EventAggregator();
        readonly SAPIConnectionManager _client;
        readonly MeasurementSettingsModel _settings;
        readonly MeasurementMessageManager _manager;

        public SapiSessionTests()
        {
            // The 2.5 given to Xfer is the delay the delay-finder test expects to find; group type
            // 1 is the one Xfer requests list.
            _server.AddGroup(1, "Xfer", 2.5f, "Mic 1", "Mic 2");
            _server.AddGroup(0, "Spec", 0f, "RTA 1");
            // Inbox receives everything published on _events, which the client, settings and
            // manager all share.
            _events.Subscribe(_inbox);
            _client = new SAPIConnectionManager(_events);
            _settings = new MeasurementSettingsModel(_events);
            _manager = new MeasurementMessageManager(_events, _client, _settings, new NoModes()) { MsrmtTimeoutInterval = 20 };
        }

        public void Dispose()
        {
            _manager.DisconnectSmaart();
            _server.Dispose();
        }

        void Connect()
        {
            // The first ConnectAndStartCommunication fails while AppEndPoint is unset, and
            // succeeds once it names the server's port.
            _server.Start(0, 0);
            Assert.False(_manager.ConnectAndStartCommunication());
            _settings.AppEndPoint = new IPEndPoint(IPAddress.Loopback, _server.Port);
            Assert.True(_manager.ConnectAndStartCommunication());
        }

        T Ask<T>(T request) where T : class, ISAPIMsg
        {
            // The reply is matched by type only, so an earlier reply of the same type still queued
            // would be returned instead.
            _client.SendSmaartRequest(request.CommandID, request);
            return _inbox.Next<T>();
        }

        [Fact]
        public void Discovers_the_server_at_the_configured_address_after_a_peer_reset_its_reply()
        {
            // 25000 is the port the client's broadcast-response listener uses, as the peer below
            // connects to it.
            _server.Start(0, 25000);
            _client.DiscoveryAddress = IPAddress.Loopback;
            // A peer that sends its reply and resets the connection is tried here: the listener
            // drops that connection and takes the next.
            _client.StartBrodcastResposeListener();
            var peer = new TcpClient();
            peer.Connect(IPAddress.Loopback, 25000);
            // The peer writes 8 bytes, four fixed bytes followed by the server's port as a 4-byte
            // int; LingerState(true, 0) then makes Close reset the connection instead of closing
            // it normally.
            peer.GetStream().Write(new byte[] { 0x67, 0x6E, 0x69, 0x70 }.Concat(BitConverter.GetBytes(_server.Port)).ToArray(), 0, 8);
            peer.LingerState = new LingerOption(true, 0);
            peer.Close();
            _client.SendBroadcastMessage();
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, _server.Port), _inbox.Next<PMSmaartAppDiscovered>().SmaartAPI);
            // stopping frees the port, and the next broadcast listens again
            _client.StopBroadcastResponseListener();
            // Binding 25000 on any address works only if StopBroadcastResponseListener released
            // the port; Start would throw otherwise.
            var probe = new TcpListener(IPAddress.Any, 25000);
            probe.Start();
            probe.Stop();
            _client.SendBroadcastMessage();
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, _server.Port), _inbox.Next<PMSmaartAppDiscovered>().SmaartAPI);
            _client.StopBroadcastResponseListener();
        }

        [Fact]
        public void Connects_to_the_configured_endpoint_gets_the_echo_and_disconnects()
        {
            Connect();
            Assert.True(_client.IsSmaartConnectionActive);
            // Connecting brings an echo reply whose text begins with "test:test".
            Assert.StartsWith("test:test", _inbox.Next<SAPICmdEcho>().OutputMsg);
            _manager.DisconnectSmaart();
            Assert.False(_client.IsSmaartConnectionActive);
            Assert.True(_settings.IsConnectionClosed);
            var port = _server.Port;
            _server.Dispose();
            // Once the server is disposed, opening its former port returns false.
            Assert.False(_client.OpenSmaartComm(IPAddress.Loopback, port, 20));
        }

        /// <summary>An echo reply frame: the packet header, then header fields 1, 1, 0, command 0, no error, and the text.</summary>
        static byte[] EchoReply(string text)
        {
            // The body is six 4-byte ints, the last being the text length plus the terminating
            // zero, followed by the UTF-8 text and one zero byte; the frame prefixes a fixed
            // 4-byte value and the body length. For "first" the body is 24+5+1 = 30 bytes and the
            // frame 38.
            var body = new[] { 1, 1, 0, 0, 0, text.Length + 1 }.SelectMany(BitConverter.GetBytes)
                .Concat(System.Text.Encoding.UTF8.GetBytes(text)).Concat(new byte[1]).ToArray();
            return BitConverter.GetBytes(0x4164616D).Concat(BitConverter.GetBytes(body.Length)).Concat(body).ToArray();
        }

        [Fact]
        public void Takes_each_reply_when_the_next_has_already_arrived()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var accepted = listener.AcceptTcpClientAsync();
                // The client connects to a plain TcpListener, so the test controls the exact
                // bytes; accepted.Result is the socket on the far side.
                Assert.True(_client.OpenSmaartComm(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, 20));
                using (var peer = accepted.Result)
                {
                    // Both replies in one write: the second is there when the first one's body is read.
                    var replies = EchoReply("first").Concat(EchoReply("second")).ToArray();
                    peer.GetStream().Write(replies, 0, replies.Length);
                    // TrimEnd removes the terminating zero that the text length includes.
                    Assert.Equal("first", _inbox.Next<SAPICmdEcho>().OutputMsg.TrimEnd('\0'));
                    Assert.Equal("second", _inbox.Next<SAPICmdEcho>().OutputMsg.TrimEnd('\0'));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void Reads_api_and_application_versions()
        {
            Connect();
            // The server supports only API version "1", and the reported application version
            // equals the server's Version.
            Assert.Equal(new[] { "1" }, Ask(new SAPICmdGetAPIVersions()).SupportedAPIVersion);
            Assert.Equal(_server.Version, Ask(new SAPICmdGetSmaartVersion()).SmaartVersion);
        }

        [Fact]
        public void Lists_groups_gets_status_and_sets_the_current_one()
        {
            Connect();
            // Only transfer-type groups are listed, so Spec is absent.
            _manager.RequestXferFunGroup();
            Assert.Equal(new[] { "Xfer" }, _inbox.Next<SAPICmdGroupGetNames>().GroupNamesOutput);
            _manager.RequestGroupStatus(Xfer, "Xfer");
            var status = _inbox.Next<SAPICmdGroupGetStatus>();
            Assert.Equal(new[] { "Mic 1", "Mic 2" }, status.Channels);
            // No channel is running before a measurement starts.
            Assert.Empty(status.RunningChannels);
            // a name with non-ASCII letters takes more bytes than characters
            _server.AddGroup(1, "Xfer Bühne Süd", 0f, "Mic 3");
            // A group added while connected can be selected at once, and both set-current and
            // get-current return the full name.
            _manager.SetActiveMeasGroup(Xfer, "Xfer Bühne Süd");
            Assert.Equal("Xfer Bühne Süd", _inbox.Next<SAPICmdGroupSetCurrent>().CurrentGroupNameInOut);
            _manager.RequestActiveGroup(Xfer);
            Assert.Equal("Xfer Bühne Süd", _inbox.Next<SAPICmdGroupGetCurrent>().CurrentGroupNameOutput);
        }

        [Fact]
        public void Starts_reads_data_and_stops_a_measurement()
        {
            Connect();
            Assert.Equal("Mic 1", Ask(new SAPICmdMeasStart { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" }).MeasNameOutput);
            // Starting Mic 1 makes it the only running channel of Xfer.
            Assert.Equal(new[] { "Mic 1" }, Ask(new SAPICmdGroupGetStatus { GroupTypeInput = Xfer, GroupNameInput = "Xfer" }).RunningChannels);
            // A 16k FFT transfer measurement: four blocks of 8191 bins, more than one read brings.
            var data = Ask(new SAPICmdMeasGetData { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" });
            Assert.Equal("Mic 1", data.MeaDataOutput.ChannelName);
            Assert.Equal(new[] { 8191, 8191, 8191, 8191 }, data.OutputBlocks.Select(b => b.Data.Length));
            _manager.ResetAveragers();
            // The averager reset is confirmed only by its reply arriving.
            _inbox.Next<SAPICmdAvgReset>();
            Ask(new SAPICmdMeasStop { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" });
            // After the stop, the running list is empty again.
            Assert.Empty(Ask(new SAPICmdGroupGetStatus { GroupTypeInput = Xfer, GroupNameInput = "Xfer" }).RunningChannels);
        }

        [Fact]
        public void Turns_the_generator_on_sets_its_level_and_turns_it_off()
        {
            Connect();
            _manager.StartSignalGenerator();
            // Start and stop are confirmed only by their replies, while the level is checked both
            // in the set reply and in a separate status query.
            _inbox.Next<SAPICmdGeneratorStart>();
            _manager.ChangeSignalGeneratorLevel(-12.5f);
            Assert.Equal(-12.5f, _inbox.Next<SAPICmdGeneratorSetLevel>().OutputGain);
            var status = Ask(new SAPICmdGeneratorGetStatus());
            Assert.True(status.IsOnOutput);
            Assert.Equal(-12.5f, status.GainOutput);
            _manager.StopSignalGenerator();
            _inbox.Next<SAPICmdGeneratorStop>();
            Assert.False(Ask(new SAPICmdGeneratorGetStatus()).IsOnOutput);
        }

        [Fact]
        public void Delay_finder_takes_its_channels_delay_and_setting_it_aligns_the_phase()
        {
            Connect();
            Ask(new SAPICmdMeasStart { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" });
            Ask(new SAPICmdGeneratorStart());
            // The view model sends its delay-find request through the manager and takes its result
            // from MeasurementFindDelayReply events on _events.
            var finder = new MeasurementFindDelayViewModel(_manager, _events);
            finder.Initialize("Mic 1");
            finder.FindDelay();
            var reply = _inbox.Next<SAPICmdDelayFind>();
            // Published as the ribbon view model passes the reply on.
            _events.Publish(new MeasurementFindDelayReply { ChannelName = "Mic 2", DelayOutput = 9f });
            // The reply for Mic 2 does not match the channel being measured, so MeasuredDelay
            // stays 0.
            Assert.Equal(0f, finder.MeasuredDelay);
            _events.Publish(new MeasurementFindDelayReply { ChannelName = reply.MeasNameInput, DelayOutput = reply.DelayOutput });
            // The matching reply completes progress at 100 and sets the delay to 2.5, the value
            // Xfer was given.
            Assert.Equal(100, finder.ProgressStatusValue);
            var found = finder.MeasuredDelay;
            Assert.Equal(2.5f, found);
            // The delay set request is echoed back with the found value, after which every value
            // in block 2 of the data is zero.
            _manager.SetDelay("Mic 1", found);
            Assert.Equal(found, _inbox.Next<SAPICmdDelaySet>().DelayInOut);
            var phase = Ask(new SAPICmdMeasGetData { GroupTypeInput = Xfer, MeasNameInput = "Mic 1" }).OutputBlocks[2].Data;
            Assert.All(phase, p => Assert.Equal(0f, p));
        }
    }
}
