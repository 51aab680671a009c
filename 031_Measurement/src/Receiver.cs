/*
 * Polls a network stream on a timer, reads framed messages and hands each payload to ReceivedData
 * subscribers. Each frame starts with an 8-byte header: four signature bytes, then a four-byte
 * payload length, then the payload. A bad signature, a negative length, an early end of stream or
 * any exception publishes MsrmtConnectionAbruptlyClosed through the event aggregator. Polling
 * starts in the constructor and runs until StopReceiverThread is called.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using System;
using System.Net.Sockets;
using System.Timers;

namespace Measurement
{
    /// <summary>
    /// Receives data streams from Msrmt and 
    /// raise <see cref="MsrmtClient.ReceivedData"/> 
    /// </summary>
    internal class Receiver
    {
        internal event ReceivedDataHandler ReceivedData;
        /// <summary>
        /// Compared, ignoring case, with the lowercase hex of the first four header bytes taken in
        /// reverse order.
        /// </summary>
        private string SAPI_SIGNATURE = "4164616D"; //Hex string for Adam

        private readonly IEventAggregator _events;
        private NetworkStream _stream;
        private bool _isBusyReading;
        private byte[] _data;
        /// <summary>
        /// A System.Timers.Timer runs its ticks on thread-pool threads, and the busy flag makes a
        /// tick return early if a read is already in progress.
        /// </summary>
        private Timer _receiveFromSmaartTimer;

        /// <summary>
        /// Receive ctor
        /// </summary>
        internal Receiver(NetworkStream stream, IEventAggregator events, int timeoutInterval)
        {
            GuardClause.Confirm("Receiver construtor", stream, events);

            _stream = stream;
            _events = events;

            _receiveFromSmaartTimer = new Timer(timeoutInterval);
            _receiveFromSmaartTimer.Elapsed += StartReceiverThread;
            _receiveFromSmaartTimer.Start();
        }

        private void StartReceiverThread(object sender, ElapsedEventArgs e)
        {
            // Nothing is read when no bytes are waiting or an earlier tick is still reading.
            if (!_stream.DataAvailable || _isBusyReading)
            {
                return;
            }

            _isBusyReading = true;
            try
            {
                var message = new byte[8];
                int got = 0, n;
                // Read may return fewer bytes than asked for, so this loops until the header is
                // full or Read returns 0 at end of stream.
                while (got < message.Length && (n = _stream.Read(message, got, message.Length - got)) > 0)
                    got += n;
                if (got < message.Length)
                {
                    _isBusyReading = false;
                    _events.Publish(new MsrmtConnectionAbruptlyClosed { Message = string.Empty }, null);
                    return;
                }

                var signature = new byte[4];
                var length = new byte[4];

                for (int i = 0; i < 4; i++)
                {
                    signature[3 - i] = message[i];
                    length[i] = message[i + 4];
                }

                var parseableSignature = ByteArrayToString(signature);
                // BitConverter uses machine byte order, so on a little-endian machine the bytes 10
                // 00 00 00 give 16.
                int lengthToRead = BitConverter.ToInt32(length, 0);

                if (parseableSignature.ToUpper() != SAPI_SIGNATURE.ToUpper() || lengthToRead < 0)
                {
                    _data = null;
                    _events.Publish(new MsrmtConnectionAbruptlyClosed { Message = string.Empty }, null);
                    return;
                }

                _data = new byte[lengthToRead];
                int read = 0, count;
                // Uses the same loop as the header read to fill the payload buffer.
                while (read < _data.Length && (count = _stream.Read(_data, read, _data.Length - read)) > 0)
                    read += count;

                if (read > 0)
                {
                    // A zero-length payload leaves read at 0, so no event is raised for it.
                    if (read == _data.Length || !_stream.DataAvailable)
                    {
                        _isBusyReading = false;
                        ReceivedData(_data);
                    }
                }
            }
            catch (Exception ex)
            {
                _events.Publish(new MsrmtConnectionAbruptlyClosed { Message = ex.ToString() }, null);
            }
            finally
            {
                // Clears the flag on every exit path, including early returns and exceptions, so
                // later ticks can read again.
                _isBusyReading = false;
            }
        }

        /// <summary>
        /// Stop Receiving thread
        /// </summary>
        internal void StopReceiverThread()
        {
            // Only stops the timer, so a tick that is already running finishes its read.
            _receiveFromSmaartTimer.Stop();
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte, in array order.
        /// </summary>
        private string ByteArrayToString(byte[] ba)
        {
            var hex = new System.Text.StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
            {
                hex.AppendFormat("{0:x2}", b);
            }

            return hex.ToString();
        }
    }
}
