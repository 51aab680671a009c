using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Measurement
{
    /// <summary>
    /// Socket client to connect to Msrmt exe
    /// </summary>
    public class MsrmtClient : IDisposable
    {
        private readonly IEventAggregator _events;
        private TcpClient _client;
        private NetworkStream _stream;
        private Receiver _receiver;
        private readonly Queue<byte[]> _senderQueue;
        private readonly object _isSenderQueueBusy = new object();
        private readonly object _writeOnStream = new object();
        private IPEndPoint _ipEndPoint;
        /// <summary>
        /// Only the latest graph-data request is kept. It is sent only once the command queue is
        /// empty, so regular commands always go first.
        /// </summary>
        private byte[] _getGraphDataMessage;
        private Timer _getFromQueueTimer;
        /// <summary>
        /// Gate allowing one command in flight. Each write attempt clears it. A reply passed to a
        /// subscriber sets it again, and so does a tick with nothing to send or a backlog of more
        /// than ten commands.
        /// </summary>
        private bool _canWriteOnStream;


        /// <summary>
        /// Erised if data is incoming
        /// </summary>
        public event ReceivedDataHandler ReceivedData;

        /// <summary>
        /// Msrmt Client ctor
        /// </summary>
        public MsrmtClient(IPEndPoint endPoint, IEventAggregator events)
        {
            GuardClause.Confirm("Msrmt Client construtor", endPoint, events);
            _events = events;
            _ipEndPoint = endPoint;
            _senderQueue = new Queue<byte[]>();
        }

        /// <summary>
        /// Selects a socket connection for Msrmt.Exe
        /// to exchange data with PM through this dll
        /// </summary>
        /// <param name="timeoutInterval"></param>
        /// <returns></returns>
        public bool SetupConnection(int timeoutInterval)
        {
            if (_ipEndPoint == null)
            {
                return false;
            }

            var exceptionString = string.Empty;
            try
            {
                _client = new TcpClient();
                _client.Connect(_ipEndPoint.Address, _ipEndPoint.Port);

                _stream = _client.GetStream();
                _receiver = new Receiver(_stream, _events, timeoutInterval);
            }
            catch (Exception ex)
            {
                //Not publihing exceptions as the usercases need the dll to work without measurement software.
                exceptionString = ex.ToString();
            }

            // On failure no handler is attached and no send timer is started, so nothing queued is
            // ever written.
            if (!string.IsNullOrEmpty(exceptionString))
            {
                return false;
            }
            _canWriteOnStream = true;
            _receiver.ReceivedData += _receiver_ReceivedData;

            // Each tick sends at most one message, and the interval is the same millisecond value
            // the receiver polls with.
            _getFromQueueTimer = new Timer(timeoutInterval);
            _getFromQueueTimer.Elapsed += GetAndSendFromQueue;
            _getFromQueueTimer.Start();
            return true;
        }

        /// <summary>
        /// Tells user's code if measurement connection is made
        /// </summary>
        public bool IsConnectionAvailable { get { return _client != null && _client.Client != null && _client.Connected; } }

        private void _receiver_ReceivedData(byte[] data)
        {
            if (ReceivedData != null)
            {
                ReceivedData(data);
                // Writes reopen only when a subscriber took the data. With no subscriber attached,
                // the gate stays shut.
                _canWriteOnStream = true;
            }
        }

        /// <summary>
        /// Queues an outgoing Msrmt command received by this dll
        /// </summary>
        /// <param name="data">byte stream</param>
        /// <param name="commandID">command id associated with byte stream</param>
        /// <param name="forced">not used</param>
        public void SendData(byte[] data, int commandID, bool forced = false)
        {
            // Graph-data requests replace each other instead of queueing, so a newer one
            // overwrites an unsent older one.
            if (commandID == (short)SAPICommands.MEAS_GETDATA)
            {
                _getGraphDataMessage = data;
                return;
            }

            lock (_isSenderQueueBusy)
            {
                // More than ten waiting commands forces the gate open without a reply, so one lost
                // reply cannot stall the queue for good.
                if (_senderQueue.Count > 10) //sometimes Thread timer missed the queue. its a precausion
                {
                    _canWriteOnStream = true;
                }
                _senderQueue.Enqueue(data);
            }
        }

        /// <summary>
        /// Clear this dll senderQueue
        /// </summary>
        public void ClearSenderQueue()
        {
            lock (_isSenderQueueBusy)
            {
                if (_senderQueue != null && _senderQueue.Count > 0)
                {
                    _senderQueue.Clear();
                }
            }

            // The pending graph-data request is dropped as well, so nothing requested before this
            // call goes out after it.
            _getGraphDataMessage = null;
        }

        private void GetAndSendFromQueue(object sender, ElapsedEventArgs e)
        {
            // While a reply is awaited, the tick does nothing and the queued message waits for a
            // later tick.
            if (!_canWriteOnStream)
            {
                Thread.Sleep(0);
                return;
            }

            byte[] data = null;
            lock (_isSenderQueueBusy)
            {
                if (_senderQueue.Count > 0)
                {
                    data = _senderQueue.Dequeue();
                }
            }

            if (data == null && _getGraphDataMessage != null) //still waiting for msrmt to make measurements OR data queue is empty
            {
                WriteOnStream(_getGraphDataMessage);
                _getGraphDataMessage = null;
                return;
            }

            if (data != null)
            {
                WriteOnStream(data);
                return;
            }

            _canWriteOnStream = true;
        }

        /// <summary>
        /// Send Msrmt command on socket stream
        /// </summary>
        /// <param name="data">byte stream</param>
        private void WriteOnStream(byte[] data)
        {
            lock (_writeOnStream)
            {
                try
                {
                    // An empty message or a lost connection skips the write, but the gate still
                    // closes below.
                    if (data.Length != 0 && _client != null && _client.Client != null && _client.Connected)
                    {
                        _stream.Write(data, 0, data.Length);
                    }
                    _canWriteOnStream = false;
                }
                catch (Exception e)
                {
                    // A failed write tears down timers and sockets before reporting. After this,
                    // SetupConnection is needed again before anything can be sent.
                    Dispose();
                    _events.Publish(new MsrmtConnectionAbruptlyClosed { Message = e.ToString() }, null);
                }
            }
        }

        /// <summary>
        /// Close all connection to Msrmt
        /// </summary>
        public void Dispose()
        {
            // Both timers are stopped before the stream closes, so no new tick starts reading or
            // writing on it. A second call finds every field null and does nothing.
            if (_getFromQueueTimer != null)
            {
                _getFromQueueTimer.Stop();
            }
            if (_receiver != null)
            {
                _receiver.StopReceiverThread();
            }
            if (_stream != null)
            {
                _stream.Close();
            }
            if (_client != null)
            {
                _client.Close();
            }

            _getFromQueueTimer = null;
            _receiver = null;
            _stream = null;
            _client = null;
        }
    }
}
