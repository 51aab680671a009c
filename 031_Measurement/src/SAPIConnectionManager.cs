using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Measurement
{
    /// <summary>
    /// Finds measurement instances by UDP broadcast, collects their TCP replies on a listener, and
    /// sends and parses binary command packets over the measurement client.
    /// </summary>
    public class SAPIConnectionManager : ISAPIConnectionManager
    {
        #region Private Data Members
        const int API_VERSION = 1;
        const int MESSAGE_HDR_VERSION = 1;
        /// <summary>
        /// The same port number is used as the UDP destination, as the reply port inside the
        /// broadcast payload, and as the local TCP listener port.
        /// </summary>
        const int BROADCAST_PORT_NO = 25000;

        int _messageID;

        const int INT_BYTE_SIZE = 4;
        const string SAPI_BROADCAST_ID = "676E6970";
        const string SAPI_SIGNATURE_ID = "4164616D";

        /// <summary>
        /// Fixed length of the message header that follows the packet header: six 4-byte integer
        /// fields.
        /// </summary>
        const int MSG_SIZE = 24;
        /// <summary>
        /// Packet header length: a 4-byte signature followed by a 4-byte message size.
        /// </summary>
        const int HEADER_SIZE = 8;

        TcpListener _broadcastListener;
        IPEndPoint _selectedSmaartApp;

        private IEventAggregator _events;
        private CancellationTokenSource _discoverCancelToken; // broadcast response

        MsrmtClient _msrmtClient;

        LastSentMsg _lastSentMsg;
        #endregion

        #region C'tor
        public SAPIConnectionManager(IEventAggregator events)
        {
            GuardClause.Confirm("SAPIConnectionManager c'tor", events);
            _events = events;
            _lastSentMsg = new LastSentMsg();
        }
        #endregion

        #region Public Properties
        public IPEndPoint SelectedSmaartApp { get { return _selectedSmaartApp; } }
        public void SetSmaartApp(IPEndPoint endPoint) { _selectedSmaartApp = endPoint; }
        /// <summary>
        /// Where the discovery packet goes: the broadcast address, or an address set here, such as
        /// this machine's loopback, which is then sent from the loopback adapter.
        /// </summary>
        public IPAddress DiscoveryAddress { get; set; } = IPAddress.Broadcast;
        #endregion

        #region Public Methods

        #region Broadcast Methods
        public void SendBroadcastMessage()
        {
            // One UDP socket is bound to each IPv4 address of every running non-loopback adapter
            // (the loopback adapter when DiscoveryAddress is loopback), so the broadcast goes out
            // on each attached network.
            var udpClients = new List<UdpClient>();

            // Only one listener is ever started, before the first broadcast goes out so that no
            // reply finds it closed; later calls just send the broadcast again, and earlier
            // replies are still collected.
            if (_broadcastListener == null)
            {
                _discoverCancelToken = new CancellationTokenSource();
                StartBrodcastResposeListener();
            }

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()
                .Where((NetworkInterface n) => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback))
            {
                if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) == IPAddress.IsLoopback(DiscoveryAddress))
                {
                    foreach (UnicastIPAddressInformation info in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (info.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            var udpClient = new UdpClient(new IPEndPoint(info.Address, 0));
                            if (udpClient != null)
                                udpClients.Add(udpClient);
                        }
                    }
                }
            }

            // 8-byte payload: the 4-byte broadcast ID followed by the reply port as a 4-byte
            // integer in host byte order.
            var broadcastMsg = new byte[8];
            var byte_array = StringToByteArray(SAPI_BROADCAST_ID);
            Byte[] byteBuffer = BitConverter.GetBytes(BROADCAST_PORT_NO);

            Buffer.BlockCopy(byte_array, 0, broadcastMsg, 0, INT_BYTE_SIZE);
            Buffer.BlockCopy(byteBuffer, 0, broadcastMsg, INT_BYTE_SIZE, INT_BYTE_SIZE);

            foreach (var udpClient in udpClients)
            {
                // A failure on one adapter is swallowed so the remaining adapters are still tried.
                try
                {
                    udpClient.Send(broadcastMsg, broadcastMsg.Length, DiscoveryAddress.ToString(), BROADCAST_PORT_NO);
                    udpClient.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Binds to all interfaces on the broadcast port; Start throws if another process already
        /// holds that port.
        /// </summary>
        public void StartBrodcastResposeListener()
        {
            _broadcastListener = new TcpListener(IPAddress.Any, BROADCAST_PORT_NO);
            if (_broadcastListener == null)
                return;

            _broadcastListener.Start();
            AcceptBroadcastListenerClient(_broadcastListener);
        }

        /// <summary>
        /// Closes the listener, which ends its accept loop; the next broadcast starts a new one.
        /// </summary>
        public void StopBroadcastResponseListener()
        {
            if (_discoverCancelToken != null)
            {
                _discoverCancelToken.Cancel();
            }
            _broadcastListener?.Stop();
            _broadcastListener = null;
        }

        /// <summary>
        /// async void: exceptions thrown here are not seen by the caller. Each accepted client is
        /// parsed and then the method calls itself to wait for the next reply; a reply that fails
        /// to read or parse drops its connection only. A stopped listener ends the loop.
        /// </summary>
        private async void AcceptBroadcastListenerClient(TcpListener listener)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return;
            }

            if (client.Connected)
            {
                try
                {
                    ParseBroadcastResponse(client);
                }
                catch (Exception)
                {
                    client.Close();
                }
            }

            AcceptBroadcastListenerClient(listener);
        }

        private void ParseBroadcastResponse(TcpClient tcpClient)
        {
            IPEndPoint discoveredSmaartApp;
            
            if (tcpClient == null)
                return;

            var networkStream = tcpClient.GetStream();
            // Fixed 25000-byte buffer: reads go on while DataAvailable is true, each after the last.
            var BufferSize = 25000;
            var CompleteMessage = new byte[BufferSize];
            int bytesReadSoFar = 0;

            if (networkStream.CanRead)
            {
                do
                {
                    var numberOfBytesRead = networkStream.Read(CompleteMessage, bytesReadSoFar, CompleteMessage.Length - bytesReadSoFar);
                    bytesReadSoFar += numberOfBytesRead;

                } while (networkStream.DataAvailable && bytesReadSoFar < BufferSize);
            }

            // 1. Broadcast ID check
            var broadcast = new byte[INT_BYTE_SIZE];
            var portnum = new byte[INT_BYTE_SIZE];

            // The reply must begin with the same broadcast ID, followed by a 4-byte port number
            // that may differ from the listener port.
            for (int i = 0; i < INT_BYTE_SIZE; i++)
            {
                broadcast[i] = CompleteMessage[i];
                portnum[i] = CompleteMessage[i + INT_BYTE_SIZE];
            }

            var str = ByteArrayToString(broadcast);

            if(str.ToUpper() == SAPI_BROADCAST_ID.ToUpper())
            {
                // 2. Port Num check
                var port= BitConverter.ToInt32(portnum, 0);
                // 3. Terminal check
                var client = tcpClient.Client;
                var endpoint = (client.RemoteEndPoint as IPEndPoint);
                // The discovered endpoint combines the sender's address with the port it reported,
                // not the port the reply came from.
                if (endpoint != null && IPAddress.TryParse(endpoint.Address.ToString(), out IPAddress ipaddr))
                {
                    discoveredSmaartApp = new IPEndPoint(ipaddr, port);
                    // Published on the UI thread because this code runs on a listener thread and
                    // subscribers may update bound views.
                    ExecuteOnUIThread(() =>
                    {
                        _events.Publish(new PMSmaartAppDiscovered { SmaartAPI = discoveredSmaartApp }, null);
                    });
                }
            }
            tcpClient.Close();
        }
        #endregion

        #region Smaart Request
        public bool OpenSmaartComm(IPAddress endPoint, int portNumber, int timeoutInterval)
        {
            IPEndPoint ipEndPoint = new IPEndPoint(endPoint, portNumber);
            // A new client replaces the previous one without disposing it; call CloseSmaartComm
            // first to release an old connection.
            _msrmtClient = new MsrmtClient(ipEndPoint, _events);
            if (_msrmtClient.SetupConnection(timeoutInterval))
            {
                // Received data is handled only after SetupConnection succeeds; a failed connect
                // leaves no handler attached.
                _msrmtClient.ReceivedData += msrmtClient_ReceivedData;
                var confirm = new SAPICmdEcho();
                // An echo request is sent right after connecting as a first round trip.
                confirm.InputMsg = "test:test";
                SendSmaartRequest(confirm.CommandID, confirm, false);
                return true;
            }
            return false;
        }

        private void msrmtClient_ReceivedData(byte[] data)
        {
            ISAPIMsg sapiMsg = null;

            if (ParseAndCreateSAPIParamsMsg(data, out sapiMsg))
            {
                _events.Publish(new MsrmtMsgReceived { Message = sapiMsg }, null);
            }
        }

        /// <summary>
        /// Records the request before it is sent so that a failed parse can resend it; it always
        /// returns true, even when no client exists and nothing is sent.
        /// </summary>
        public bool SendSmaartRequest(int commandID, ISAPIMsg sapiMsg, bool forced = false)
        {
            _lastSentMsg.CommandID = commandID;
            _lastSentMsg.Message = sapiMsg;

            byte[] requestPacket = null;
            var parms = sapiMsg.GetParams;
            CreateSAPIMessage(commandID, parms, _messageID, out requestPacket);

            if (_msrmtClient != null)
                _msrmtClient.SendData(requestPacket, commandID, forced);
            // The message ID advances even when nothing is sent, so IDs stay unique across a
            // client that is not yet set up.
            _messageID++;

            return true;
        }
        #endregion

        public bool IsSmaartConnectionActive
        {
            get { return _msrmtClient != null && _msrmtClient.IsConnectionAvailable; }
        }

        public void CloseSmaartComm()
        {
            if (_msrmtClient != null)
            {
                _msrmtClient.ClearSenderQueue();
                _msrmtClient.Dispose();
                // _msrmtClient is not cleared, so IsSmaartConnectionActive afterwards depends on
                // how the disposed client reports its state.
                _events.Publish(new PMMsrmtConnectionStatusMsg { IsConnected = false }, null);
            }
        }
        #endregion

        #region Public Helper Methods
        private void ExecuteOnUIThread(Action action)
        {
            // Mono has no WPF: the action runs on the calling thread.
            if (Type.GetType("Mono.Runtime") != null)
                action();
            else
                ExecuteOnWpfThread(action);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExecuteOnWpfThread(Action action)
        {
            // Falls back to running the action on the calling thread when there is no WPF
            // application, for example outside the UI.
            if (Application.Current != null && Application.Current.Dispatcher != null)
                Application.Current.Dispatcher.Invoke(action);
            else
                action();
        }

        private string ByteArrayToString(byte[] ba)
        {
            System.Text.StringBuilder hex = new System.Text.StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        private byte[] StringToByteArray(string hex)
        {
            // Reads pairs of hex digits; an odd trailing digit makes Substring throw.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Using the sApiCommandID, message ID, and packet data, compose a SAPI packet
        /// and return it.
        /// </summary>
        private void CreateSAPIMessage(int commandID, string parameters, int messageID, out byte[] packetToBeSend)
        {
            var paramSize = 0;

            // HaderVersion is given API_VERSION and APIVersion is given MESSAGE_HDR_VERSION; both
            // are 1, so the packet bytes are the same either way.
            SAPIMsgHeader msgHeader = new SAPIMsgHeader
            {
                HaderVersion = API_VERSION,
                APIVersion = MESSAGE_HDR_VERSION,
                MessageID = messageID,
                CommandID = commandID,
                ErrorID = SAPI_ERROR.SAPI_ERROR_NONE,
            };
            paramSize = System.Text.Encoding.UTF8.GetByteCount(parameters);
            // Example: "test:test" has 9 UTF-8 bytes, so ParamsSize is 10, MessageSize is 24+10=34,
            // and the packet is 42 bytes. The final byte stays 0 and acts as the terminator.
            msgHeader.ParamsSize = paramSize > 0 ? paramSize + 1 : 0; // Params + null terminator
            msgHeader.Parameters = parameters;

            SAPIPacketHeader packetHeader = new SAPIPacketHeader()
            {
                Signature = int.Parse(SAPI_SIGNATURE_ID, System.Globalization.NumberStyles.HexNumber),
                MessageSize = MSG_SIZE + (msgHeader.ParamsSize > 0 ? msgHeader.ParamsSize : 0)
            };

            packetToBeSend = new byte[HEADER_SIZE + packetHeader.MessageSize];

            Buffer.BlockCopy(BitConverter.GetBytes(packetHeader.Signature), 0, packetToBeSend, 0, INT_BYTE_SIZE);
            Buffer.BlockCopy(BitConverter.GetBytes(packetHeader.MessageSize), 0, packetToBeSend, 4, INT_BYTE_SIZE);

            Buffer.BlockCopy(BitConverter.GetBytes(msgHeader.HaderVersion), 0, packetToBeSend, 8, INT_BYTE_SIZE);
            Buffer.BlockCopy(BitConverter.GetBytes(msgHeader.APIVersion), 0, packetToBeSend, 12, INT_BYTE_SIZE);
            Buffer.BlockCopy(BitConverter.GetBytes(msgHeader.MessageID), 0, packetToBeSend, 16, INT_BYTE_SIZE);
            Buffer.BlockCopy(BitConverter.GetBytes(msgHeader.CommandID), 0, packetToBeSend, 20, INT_BYTE_SIZE);
            Buffer.BlockCopy(BitConverter.GetBytes((int)msgHeader.ErrorID), 0, packetToBeSend, 24, INT_BYTE_SIZE);
            Buffer.BlockCopy(BitConverter.GetBytes(msgHeader.ParamsSize), 0, packetToBeSend, 28, INT_BYTE_SIZE);

            var bytes = System.Text.Encoding.UTF8.GetBytes(msgHeader.Parameters);
            Buffer.BlockCopy(bytes, 0, packetToBeSend, 32, bytes.Length);
        }

        /// <summary>
        /// Parse the message received from Smaart.
        /// </summary>
        /// <param name="dataReceived"> A byte array containing packet received from Smaart </param>
        /// <param name="sapiMsg"> Generic out object for various SAPI Messages </param>
        /// <returns></returns>
        private bool ParseAndCreateSAPIParamsMsg(byte[] dataReceived, out ISAPIMsg sapiMsg)
        {
            // Expects a message without the 8-byte packet header: a 24-byte message header, then
            // the parameters, then optional data blocks.
            sapiMsg = null;
            try
            {
                List<DataBlockStructure> dictDataManager = new List<DataBlockStructure>();

                // If data received is less than the Message Header Size ( i.e. api version, header version, message id, 
                // command id, error id and params size, then return. 
                if (dataReceived == null || dataReceived.Length < MSG_SIZE)
                    return false;

                // Allocate a byte array to hold values of 32bit values for Signature, Message Size,
                // Header version, API version, Message ID, Command ID and Error ID
                var headerVersionByteArray = new byte[INT_BYTE_SIZE];
                var messageIDByteArray = new byte[INT_BYTE_SIZE];
                var errorByteArray = new byte[INT_BYTE_SIZE];
                var apiByteArray = new byte[INT_BYTE_SIZE];
                var commandIDByteArray = new byte[INT_BYTE_SIZE];
                var paramSizeByteArray = new byte[INT_BYTE_SIZE];

                // Fixed offsets are read here.
                for (int i = 0; i < INT_BYTE_SIZE; i++)
                {
                    headerVersionByteArray[i] = dataReceived[i];
                    messageIDByteArray[i] = dataReceived[i + (INT_BYTE_SIZE * 2)];
                    apiByteArray[i] = dataReceived[i + INT_BYTE_SIZE];
                    commandIDByteArray[i] = dataReceived[i + (INT_BYTE_SIZE * 3)];
                    errorByteArray[i] = dataReceived[i + (INT_BYTE_SIZE * 4)];
                    paramSizeByteArray[i] = dataReceived[i + (INT_BYTE_SIZE * 5)];
                }

                // Extract params size from the received packet
                int paramsSize = BitConverter.ToInt32(paramSizeByteArray, 0);

                // If the params size is not in the valid range, return with nothing to 
                // parse.
                if (paramsSize < 0 || paramsSize > dataReceived.Length)
                    return false;

                // Allocate a byte array for params and initialize it
                var parameterByteArray = new byte[paramsSize];
                if (paramsSize > 0)
                {
                    for (int i = 0; i < paramsSize; i++)
                        parameterByteArray[i] = dataReceived[MSG_SIZE + i];
                }

                // ----------------------------------------------------------------
                // Just for Data Blocks........
                //      Data Blocks for Magnitude, Phase and Coherence will be sent 
                //      only for Command 32
                // If the received data is in this range, this packet should have 
                // the Magnitude, Phase and Coherence data that needs further parsing
                // ----------------------------------------------------------------
                if (dataReceived.Length > paramsSize + MSG_SIZE)
                {
                    // From the Network packet, extract total number of Messages that will 
                    // further follow.
                    var totalDataBlocks = new byte[4];
                    for (int i = 0; i < 4; i++)
                        totalDataBlocks[i] = dataReceived[i + paramsSize + MSG_SIZE];

                    int totalData = BitConverter.ToInt32(totalDataBlocks, 0);

                    var paramsDataSize = 0;
                    if (totalData > 0)
                    {
                        // iterate as many as number of data blocks received from Smaart.
                        for (int msgs = 0; msgs < totalData; msgs++)
                        {
                            DataBlockStructure dataBlockStructure = new DataBlockStructure();

                            // Extract data type (i.e. Magnitude, Phase or Coherence
                            var dataTypeInBytes = new byte[4];
                            var dataSizeInBytes = new byte[4];
                            for (int i = 0; i < 4; i++)
                            {
                                // Each block's fields sit 4 bytes past the running offset because
                                // the 4-byte count comes first; the data therefore begins at +12.
                                dataTypeInBytes[i] = dataReceived[i + paramsSize + MSG_SIZE + 4 + paramsDataSize];
                                dataSizeInBytes[i] = dataReceived[i + paramsSize + MSG_SIZE + 8 + paramsDataSize];
                            }
                            var dataType = BitConverter.ToInt32(dataTypeInBytes, 0);
                            dataBlockStructure.Size = BitConverter.ToInt32(dataSizeInBytes, 0);

                            // The data block must lie entirely within the received packet
                            long dataBlockStart = (long)paramsSize + MSG_SIZE + 12 + paramsDataSize;
                            // A block that runs past the end clears the send queue, resends the
                            // last request, and drops the whole message.
                            if (dataBlockStructure.Size < 0 || dataBlockStart + dataBlockStructure.Size > dataReceived.Length)
                            {
                                EmptyQueueAndPushPreviousMessage();
                                return false;
                            }

                            // extract actual values corresponding to Mgnitude in db or Phase in degree
                            var dataBlockInBytes = new byte[dataBlockStructure.Size];
                            // Size/4 floats; any trailing bytes past a multiple of 4 are ignored.
                            float[] dataInFloat = new float[dataBlockStructure.Size / 4];
                            for (int i = 0; i < dataBlockStructure.Size; i++)
                            {
                                dataBlockInBytes[i] = dataReceived[i + paramsSize + MSG_SIZE + 12 + paramsDataSize];
                            }

                            for (int i = 0; i < dataBlockStructure.Size / 4; i++)
                            {
                                dataInFloat[i] = BitConverter.ToSingle(dataBlockInBytes, 4 * i);
                            }

                            // For the received data type, assign correct value form SAPI_DATA_TYPE
                            SAPI_DATA_TYPE sapiDataType;
                            // Enum.TryParse also accepts numbers that are not defined in the enum;
                            // a block that fails to parse is skipped, but its size still moves the
                            // offset forward.
                            if (!string.IsNullOrWhiteSpace(dataType.ToString()) && Enum.TryParse(dataType.ToString(), out sapiDataType))
                            {
                                // Reject blocks holding tiny positive values
                                if (dataInFloat.Any(d => d > 0 && d < 0.00001))
                                    return false;

                                dataBlockStructure.DataType = sapiDataType;
                                dataBlockStructure.Data = dataInFloat;

                                // Add them to the dictionary
                                dictDataManager.Add(dataBlockStructure);
                            }
                            paramsDataSize += (dataBlockStructure.Size + 8);
                        }
                    }
                }

                // ----------------------------------------------------------------------------------
                // Create Message Header for parsing Params
                var msgHeader = new SAPIMsgHeader
                {
                    APIVersion = BitConverter.ToInt32(apiByteArray, 0),
                    HaderVersion = BitConverter.ToInt32(headerVersionByteArray, 0),
                    CommandID = BitConverter.ToInt32(commandIDByteArray, 0),
                    ErrorID = (SAPI_ERROR)BitConverter.ToInt32(errorByteArray, 0),
                    MessageID = BitConverter.ToInt32(messageIDByteArray, 0),
                    ParamsSize = BitConverter.ToInt32(paramSizeByteArray, 0),
                    Parameters = System.Text.Encoding.UTF8.GetString(parameterByteArray)
                };

                sapiMsg = SAPIMsgFactory.Create(msgHeader.CommandID);

                // Unknown commands come back from the factory as a message with CommandID -1 and
                // are dropped.
                if (sapiMsg.CommandID == -1)
                    return false;

                if (sapiMsg.ParseParameters(msgHeader.Parameters))
                {
                    if (sapiMsg is ISAPICmdMeasGetData)
                    {
                        (sapiMsg as ISAPICmdMeasGetData).OutputBlocks.AddRange(dictDataManager);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Any parse exception triggers the same resend of the last request as a block
                // overrun.
                EmptyQueueAndPushPreviousMessage();
                return false;
            }
        }

        /// <summary>
        /// Runs on the receive path and sends again from there; if the resend's reply also fails to
        /// parse, the same request is sent again.
        /// </summary>
        private void EmptyQueueAndPushPreviousMessage()
        {
            _msrmtClient.ClearSenderQueue();
            // LastSentMsg starts with CommandID 0 and Message null, so nothing is resent before
            // the first request.
            if (_lastSentMsg.CommandID >= 0 && _lastSentMsg.Message != null)
            {
                SendSmaartRequest(_lastSentMsg.CommandID, _lastSentMsg.Message);
            }
        }

        #endregion
    }

    internal class LastSentMsg
    {
        public int CommandID { get; set; }
        public ISAPIMsg Message { get; set; }
    }
}
