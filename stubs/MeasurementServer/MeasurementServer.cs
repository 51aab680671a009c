// Stands in for the measurement application (the "SAPI" server that 031_Measurement's
// SAPIConnectionManager talks to). It answers the discovery packet (UDP, port 25000) by calling
// back on TCP with its own port, and serves the framed command session on 127.0.0.1: the wire
// format is the one 031's SAPIConnectionManager/Receiver write and read. Replies are worked out
// from the request and the server's own state: groups and their measurements, which measurements
// run, the generator, delays and averaging.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeasurementServer
{
    public class SapiServer : IDisposable
    {
        const int Signature = 0x4164616D;                      // "Adam"
        static readonly byte[] BroadcastId = { 0x67, 0x6E, 0x69, 0x70 };
        const int InvalidCommand = 102, MissingParameters = 103, NotRunning = 105;
        const int MeasSpec = 1, MeasXfer = 4;                   // SAPI_MEAS_TYPE values
        const int DataFreq = 1, DataMag = 2, DataPhase = 4, DataCoh = 8;

        class Meas { public int Type; public string Group; public float Delay, FoundDelay; public bool Running, Track; public int Avg; }

        readonly object _lock = new object();
        readonly IPAddress _address;
        readonly List<KeyValuePair<int, string>> _groups = new List<KeyValuePair<int, string>>();
        readonly Dictionary<string, Meas> _meas = new Dictionary<string, Meas>();
        readonly string[] _current = new string[2];
        TcpListener _listener;
        UdpClient _discovery;
        volatile bool _stopped;

        bool _generatorOn;
        float _generatorGain = -20f;
        const string Noise = "Pink";
        const int SampleRate = 48000, Fft = 16384;

        public string Version { get; } = "1.0.0";
        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public SapiServer(IPAddress address) { _address = address; }

        /// <summary>Adds a group (type 0 spectrum, 1 transfer) with its measurements; the delay
        /// is the one the delay finder will measure for each.</summary>
        public void AddGroup(int type, string name, float delay, params string[] measurements)
        {
            lock (_lock)
            {
                _groups.Add(new KeyValuePair<int, string>(type, name));
                if (_current[type] == null) _current[type] = name;
                foreach (var m in measurements)
                    _meas[m] = new Meas { Type = type, Group = name, FoundDelay = delay };
            }
        }

        public void Start(int port, int discoveryPort)
        {
            _listener = new TcpListener(_address, port);
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            if (discoveryPort <= 0) return;
            _discovery = new UdpClient(new IPEndPoint(_address, discoveryPort));
            new Thread(DiscoveryLoop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _stopped = true;
            _listener?.Stop();
            _discovery?.Close();
        }

        void DiscoveryLoop()
        {
            while (!_stopped)
            {
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    var packet = _discovery.Receive(ref from);
                    if (packet.Length < 8 || !packet.Take(4).SequenceEqual(BroadcastId)) continue;
                    // Call back on the port named in the packet, reporting the session port.
                    using (var back = new TcpClient())
                    {
                        back.Connect(from.Address, BitConverter.ToInt32(packet, 4));
                        var reply = BroadcastId.Concat(BitConverter.GetBytes(Port)).ToArray();
                        back.GetStream().Write(reply, 0, reply.Length);
                    }
                }
                catch (Exception) { if (_stopped) return; }
            }
        }

        void AcceptLoop()
        {
            while (!_stopped)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    while (!_stopped)
                    {
                        var head = ReadExactly(stream, 8);
                        if (head == null || BitConverter.ToInt32(head, 0) != Signature) return;
                        var msg = ReadExactly(stream, BitConverter.ToInt32(head, 4));
                        if (msg == null) return;
                        int paramsSize = BitConverter.ToInt32(msg, 20);
                        var text = Encoding.UTF8.GetString(msg, 24, paramsSize).TrimEnd('\0');
                        var reply = Answer(BitConverter.ToInt32(msg, 12), text);
                        var frame = Frame(msg, reply);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (IOException) { }
            }
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int got = 0, n; got < count; got += n)
                if ((n = stream.Read(buffer, got, count - got)) <= 0) return null;
            return buffer;
        }

        class Reply { public int Error; public string Text = ""; public List<KeyValuePair<int, float[]>> Blocks; }

        /// <summary>Packet header, then the request's header fields with this error and size,
        /// the parameters with their terminator, then any data blocks.</summary>
        static byte[] Frame(byte[] request, Reply reply)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body);
            var text = Encoding.UTF8.GetBytes(reply.Text);
            w.Write(request, 0, 16);
            w.Write(reply.Error);
            w.Write(text.Length > 0 ? text.Length + 1 : 0);
            if (text.Length > 0) { w.Write(text); w.Write((byte)0); }
            if (reply.Blocks != null)
            {
                w.Write(reply.Blocks.Count);
                foreach (var b in reply.Blocks)
                {
                    w.Write(b.Key);
                    w.Write(b.Value.Length * 4);
                    foreach (var f in b.Value) w.Write(f);
                }
            }
            var bytes = body.ToArray();
            return BitConverter.GetBytes(Signature).Concat(BitConverter.GetBytes(bytes.Length)).Concat(bytes).ToArray();
        }

        static Dictionary<string, string> Keys(string text)
        {
            var keys = new Dictionary<string, string>();
            foreach (var line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && !keys.ContainsKey(line.Substring(0, colon)))
                    keys[line.Substring(0, colon)] = line.Substring(colon + 1).Trim('"');
            }
            return keys;
        }

        static string Lines(params string[] lines) { return string.Join("\n", lines); }
        static string F(float v) { return v.ToString(CultureInfo.InvariantCulture); }

        Reply Answer(int command, string text)
        {
            var k = Keys(text);
            string value;
            int type = k.TryGetValue("Type", out value) && int.TryParse(value, out type) ? type : 0;
            Meas meas = null;
            string measName = k.TryGetValue("Meas", out measName) ? measName : null;
            lock (_lock)
            {
                if (measName != null && !_meas.TryGetValue(measName, out meas))
                    return new Reply { Error = MissingParameters };
                switch (command)
                {
                    case 0: return new Reply { Text = text };
                    case 1: return new Reply { Text = "Version:1" };
                    case 2: return new Reply { Text = "Version: " + Version };
                    case 100:
                        var names = _groups.Where(g => g.Key == type).Select(g => "\"" + g.Value + "\"").ToList();
                        return new Reply { Text = Lines("Type:" + type, "Num:" + names.Count, "Members:" + string.Join(",", names)) };
                    case 101:
                        string group = k.TryGetValue("Group", out group) ? group : null;
                        if (!_groups.Contains(new KeyValuePair<int, string>(type, group)))
                            return new Reply { Error = MissingParameters };
                        var members = _meas.Where(m => m.Value.Group == group).ToList();
                        return new Reply { Text = Lines("Num:" + members.Count,
                            "Members:" + string.Join(",", members.Select(m => "\"" + m.Key + "\"")),
                            "Running:" + string.Join(",", members.Where(m => m.Value.Running).Select(m => "\"" + m.Key + "\"")),
                            "Group:\"" + group + "\"", "Type:" + type) };
                    case 102:
                        if (!k.TryGetValue("Group", out group) || !_groups.Contains(new KeyValuePair<int, string>(type, group)))
                            return new Reply { Error = MissingParameters };
                        _current[type] = group;
                        return new Reply { Text = Lines("Group:\"" + group + "\"", "Type:" + type) };
                    case 103: return new Reply { Text = Lines("Group:\"" + _current[type] + "\"", "Type:" + type) };
                    case 200:
                    case 201:
                        if (meas == null) return new Reply { Error = MissingParameters };
                        meas.Running = command == 201;
                        return new Reply { Text = Lines("Type:" + meas.Type, "Meas:\"" + measName + "\"") };
                    case 202:
                    case 203:
                        if (meas == null) return new Reply { Error = MissingParameters };
                        if (command == 203 && !meas.Running) return new Reply { Error = NotRunning };
                        return Status(measName, meas, command == 203, k.TryGetValue("Band", out value) ? int.Parse(value) : 0);
                    case 300:
                        if (meas == null || !k.TryGetValue("Avg", out value)) return new Reply { Error = MissingParameters };
                        meas.Avg = int.Parse(value);
                        return new Reply { Text = Lines("Type:" + meas.Type, "Meas:\"" + measName + "\"", "Avg:" + meas.Avg) };
                    case 301: return new Reply();
                    case 400:
                        if (meas == null || !k.TryGetValue("Delay", out value)) return new Reply { Error = MissingParameters };
                        meas.Delay = float.Parse(value, CultureInfo.InvariantCulture);
                        return new Reply { Text = Lines("Meas:\"" + measName + "\"", "Delay:" + F(meas.Delay)) };
                    case 401:
                        if (meas == null) return new Reply { Error = MissingParameters };
                        if (!meas.Running || !_generatorOn) return new Reply { Error = NotRunning };
                        return new Reply { Text = Lines("Meas:\"" + measName + "\"", "Delay:" + F(meas.FoundDelay)) };
                    case 402:
                        if (meas == null || !k.TryGetValue("Track", out value)) return new Reply { Error = MissingParameters };
                        meas.Track = value == "1";
                        return new Reply { Text = Lines("Meas:\"" + measName + "\"", "Track:" + (meas.Track ? 1 : 0)) };
                    case 500:
                    case 501:
                        _generatorOn = command == 501;
                        return new Reply();
                    case 502:
                        if (!k.TryGetValue("Gain", out value)) return new Reply { Error = MissingParameters };
                        _generatorGain = float.Parse(value, CultureInfo.InvariantCulture);
                        return new Reply { Text = "Gain:" + F(_generatorGain) };
                    case 503:
                        return new Reply { Text = Lines("State:" + (_generatorOn ? 1 : 0), "Gain:" + F(_generatorGain), "Noise:" + Noise) };
                    case 600: return new Reply();
                    default: return new Reply { Error = InvalidCommand };
                }
            }
        }

        /// <summary>Status lines of one measurement; with data, its curves at the FFT's bins or, for
        /// a spectrum in bands, at fractional octaves: the generator level as magnitude (silence
        /// without it), the phase of the delay left after the set delay, and full coherence while
        /// the generator plays.</summary>
        Reply Status(string name, Meas meas, bool withData, int band)
        {
            var lines = new List<string> { "Group:\"" + meas.Group + "\"", "ChMea:" + name, "Meas:\"" + name + "\"",
                "Type:" + (meas.Type == 1 ? MeasXfer : MeasSpec), "FFT:" + Fft, "Avg:" + meas.Avg, "SR:" + SampleRate };
            if (meas.Type == 1) { lines.Add("Delay:" + F(meas.Delay)); lines.Add("Track:" + (meas.Track ? 1 : 0)); }
            var reply = new Reply { Text = Lines(lines.ToArray()) };
            if (!withData) return reply;
            int perOctave = new[] { 0, 1, 3, 6, 12, 24, 48 }[meas.Type == 1 ? 0 : band];
            var freq = perOctave == 0
                ? Enumerable.Range(1, Fft / 2 - 1).Select(i => (float)i * SampleRate / Fft).ToArray()
                : Enumerable.Range(0, 10 * perOctave + 1).Select(i => (float)(20 * Math.Pow(2, (double)i / perOctave))).ToArray();
            reply.Blocks = new List<KeyValuePair<int, float[]>>
            {
                new KeyValuePair<int, float[]>(DataFreq, freq),
                new KeyValuePair<int, float[]>(DataMag, freq.Select(f => _generatorOn ? _generatorGain : -120f).ToArray()),
            };
            if (meas.Type == 1)
            {
                double residual = (meas.FoundDelay - meas.Delay) / 1000.0;
                reply.Blocks.Add(new KeyValuePair<int, float[]>(DataPhase,
                    freq.Select(f => (float)Math.Round(Math.IEEERemainder(-360.0 * f * residual, 360.0), 2)).ToArray()));
                reply.Blocks.Add(new KeyValuePair<int, float[]>(DataCoh, freq.Select(f => _generatorOn ? 1f : 0f).ToArray()));
            }
            return reply;
        }
    }
}
