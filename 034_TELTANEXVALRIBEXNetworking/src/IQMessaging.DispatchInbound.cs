/*
 * Reads one frame from the GUI connection and routes it to the event that matches its method code.
 * A frame whose declared length disagrees with its header plus payload is answered with an error.
 * Error-flagged frames are logged or raised as a hello error, and frames that break the session
 * agreed with the sending node get an error and a goodbye. ACK frames go to ReceiveACK and stop
 * there unless they also carry an INFO payload. All other frames are decoded with FromByteArray
 * and Twiddle and raised on that method's event, either directly or through _Synchronizer with a
 * per-subscriber node filter. When _TraceForm is set, a trace item records each frame and whether
 * a subscriber took it.
 */
namespace TELTANEX.VALRIBEX.Networking
{
	using System;
	using System.IO.Ports;
	using System.Runtime.InteropServices;
	using System.Net.Sockets;
	using System.Reflection;
	using Microsoft.Win32;
	using Foundation;
	using Foundation.Interfaces;
	using Utilities;
	using System.Management;



	public partial class IQMessaging : IIQMessaging, IIQMessagingSendMethods
	{
        /// <summary>
        /// Handles exactly one inbound frame per call. It returns false only when ReceiveFrame
        /// yields nothing. Every other outcome returns true, because the frame has been consumed:
        /// rejected, logged, dropped, undispatched or dispatched. The checks run in a fixed order:
        /// length, error flag, session, ACK, offline filter, then the method switch. Each early
        /// return keeps later stages from seeing a frame an earlier stage has already dealt with.
        /// Only the method switch sits inside the outer try, so an exception thrown before it
        /// reaches the caller.
        /// </summary>
        private bool DispatchInbound()
        {
            // ReceiveFrame's result is cast to IQFRAME. Null means no frame is available now, and
            // the method reports that by returning false.
            IQFRAME frame = (IQFRAME)_GUIConnection.ReceiveFrame();
            // False is the only signal that nothing was consumed. Any frame, even one rejected
            // below, makes the method return true.
            if (frame == null) { return false; }

            // The received length is the header length plus the payload length, with a null
            // payload counted as zero bytes. For example, a 25-byte header with a 10-byte payload
            // gives 35; with no payload it gives 25. The sum is cast to uint to match
            // TotalPacketLength.
            uint receivedFrameLength = (uint)(frame.Header.HeaderLen + ((frame.Payload != null) ? frame.Payload.Length : 0));

            // A frame whose stated total length differs from what was actually assembled is not
            // trusted. It goes no further, so no trace item is built and no handler sees it.
            if (frame.Header.TotalPacketLength != receivedFrameLength)
            {
                // Replies to the sender with error code 2 and a text holding the full header dump,
                // so the far end can see which frame was refused. The two true arguments are
                // passed to SendErrorMessageHeaderOK as they stand.
                this.SendErrorMessageHeaderOK(frame, 2, "DispatchInbound - Receive: Frame.Header.Length != Header + Payload\r\n" + frame.Header.ToString(), true, true);
                // Returns true because the frame was consumed, even though it was rejected.
                return true;
            }

            // The trace item stays null unless a trace form is open. Every later trace step tests
            // for null first, so tracing costs nothing when _TraceForm is null.
            IQTrace.IQTraceMessageItem traceItem = null;

            // The trace item is built once here from the header alone. Later stages append the
            // decoded payload, a tag such as (ACK) or (ERROR), and the dispatched flag before
            // handing it to the form.
            if (this._TraceForm != null)
            {
                // Fills in direction, the readable method name from MessageName, total length,
                // source, destination and header. The header text dump starts _sMessageData so
                // that payload text added later follows it.
                traceItem = new IQTrace.IQTraceMessageItem();
                traceItem._Dir = IQTrace.IQDirection.RECEIVE;
                traceItem._sMessageName = MessageName(frame.Header.Method);
                traceItem._nLength = frame.Header.TotalPacketLength;
                traceItem._From = frame.Header.Src;
                traceItem._To = frame.Header.Dest;
                traceItem._frameHeader = frame.Header;
                traceItem._sMessageData = "Header:\r\n" + frame.Header.ToString() + "\r\n";

                // A fresh IQNetHeader is built from the frame header so that its ToBytes output
                // can seed the raw frame data shown in the trace.
                IQNetHeader HEADER = new IQNetHeader(frame.Header);
                traceItem._sFrameData = HEADER.ToBytes();
                // A frame with no payload shows only the header data.
                if (frame.Payload != null)
                {
                    traceItem._sFrameData += "\r\n";
                    // Each payload byte is written as two upper-case hex digits followed by a
                    // space. For example, the bytes 0x01, 0xAB and 0x0F give "01 AB 0F ". The
                    // string grows by repeated concatenation, one byte at a time.
                    foreach (byte b in frame.Payload)
                    {
                        traceItem._sFrameData += string.Format("{0:X2} ", b);
                    }
                }

            }

            //	Error Message

            if (((frame.Header.Flags) & FLAGS.IQMSGFLAG_ERROR) != 0)
            {
                // Converts the header's error code to text for the log and the trace. The trace
                // below allows this to be null and prints UNKNOWN ERROR in that case.
                string err = NETWORK_ERROR_CODES.ErrorCodeToString(frame.Header.ErrorCode);
                // Two kinds of error count as hello errors. One is an error reply to a HELLO. The
                // other is error code 16 whose error string contains "Session"; that Contains test
                // is case-sensitive. Both go to RaiseHelloError instead of the general event log.
                if (frame.Header.Method == (ushort)METHODS.IQMSG_HELLO || (frame.Header.ErrorCode == 16 && frame.Header.ErrorString.Contains("Session")))
                {
                    // hello error

                    RaiseHelloError(frame);
                }
                else
                {
                    // General error, log
                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Warning, EventLog.logCategory.General, EventLog.logPriority.High, DateTime.Now, "Received Error Message", TeltaNexStrings.APP_NAME + " received an error message from a device.\r\n" + frame.Header.ToString() + "\r\nCode=" + err);
                }

                // The error frame's trace entry is tagged (ERROR) and given the error text and the
                // header's error string. It is added to the form here because the method returns
                // before any later stage could add it.
                if (traceItem != null)
                {
                    traceItem._frameHeader = frame.Header;
                    traceItem._sMessageName += " (ERROR)";
                    traceItem._sMessageData += "Payload:\r\n";
                    traceItem._sMessageData += "Error Code = ";
                    // ErrorCodeToString may return null for a code it does not know, so the trace
                    // text falls back to a fixed wording instead of appending null.
                    if (err != null)
                    {
                        traceItem._sMessageData += " - " + err + "\r\n";
                    }
                    else
                    {
                        traceItem._sMessageData += " - UNKNOWN ERROR\r\n";
                    }
                    traceItem._sMessageData += "Error String = ";
                    traceItem._sMessageData += frame.Header.ErrorString;
                    // Added without setting _bDispatched, so it keeps whatever value
                    // IQTraceMessageItem starts with.
                    _TraceForm.AddMessageItem(traceItem);
                }

                // Error-flagged frames never reach the ACK path or the method switch, whatever
                // their method code is.
                return true;
            }

            //	HEADER ONLY is DISPATCHED FIRST

            if ((CanMessageHaveSession(frame)) == true)
            {
                // A HELLO query must not carry a session number yet, since the session is what the
                // hello sets up. If it does, the sender gets error 18 and a hello error is raised,
                // and the frame is not dispatched.
                if (IsMethodHelloQuery(frame.Header) == true && IsSessionInfoInHeader(frame.Header) == true)
                {
                    SendErrorMessageHeaderOK(frame, 18, "!Hello(Q) should not have session num in header", true, true);
                    RaiseHelloError(frame);
                    return true;
                }

                // The session check runs only when a global router exists. With no router, any
                // session number in the header is accepted and the frame goes on to dispatch.
                Router router = Router.GlobalNetwork;
                if (router != null)
                {
                    // Looks up, by source node, the session number this side assigned and the one
                    // the remote side announced. The check below treats zero in either one as no
                    // completed hello.
                    UInt16 mySessionNo = router.Sessions.GetLocalSessionNo(frame.Header.Src.node, true);
                    UInt16 theirSessionNo = router.Sessions.GetRemoteSessionNo(frame.Header.Src.node);

                    // A mismatch counts only when both sides already hold session numbers. For
                    // example, local 7, remote 3 and header 5 is a mismatch; local 7 with header 7
                    // passes; local 0 passes whatever the header says.
                    if (mySessionNo != 0 && theirSessionNo != 0 && mySessionNo != frame.Header.SessionNo)
                    {
                        // hello already performed, and session number does not match
                        if (frame.Header.Method == (ushort)METHODS.IQMSG_HELLO)
                        {
                            // A HELLO arriving with a different session number is reported as a
                            // hello error. No error reply or goodbye is sent in this case.
                            RaiseHelloError(frame);
                        }
                        else if (frame.Header.Method != (ushort)METHODS.IQMSG_GOODBYE || IsSessionInfoInHeader(frame.Header))
                        {
                            string desc;
                            if (mySessionNo == 0)
                                desc = "!no session";
                            else
                                desc = "!wrong session";
                            // The steps run in order: an error 18 reply with the chosen text, then
                            // a goodbye to the source, then removal of the local session record.
                            // The session is removed last, after the goodbye has been sent. A
                            // GOODBYE without session info in its header skips all three.
                            SendErrorMessageHeaderOK(frame, 18, desc, true, true);
                            // Send goodbye
                            SendGoodbye(frame.Header.Src, frame.Header.Dest);
                            // We should not keep the session, with this remote.
                            router.Sessions.RemoveSession(frame.Header.Src.node);
                        }
                        // Every session mismatch ends here, so the frame never reaches the ACK
                        // handlers or the method switch.
                        return true;
                    }
                }
            }

            // The ACK flag marks a reply to something this side sent. ACK frames are offered to
            // ReceiveACK before, and sometimes instead of, the method switch.
            if ((frame.Header.Flags & FLAGS.IQMSGFLAG_ACK) != 0)
            {
                if (traceItem != null)
                {
                    // If it has the ACK flag set, it is a response to a message we sent.
                    traceItem._frameHeader = frame.Header;
                    // The tag is appended to the method name, so an ACK reply shows as its method
                    // plus " (ACK)" in the trace.
                    traceItem._sMessageName += " (ACK)";
                }

                // Calling back to any receive ACK hookers
                if (ReceiveACK != null)
                {
                    // With subscribers present, the entry is marked dispatched and added to the
                    // form before any handler runs.
                    if (traceItem != null)
                    {
                        // Everything is estimated as dispatched by default
                        traceItem._bDispatched = true;
                        _TraceForm.AddMessageItem(traceItem);
                    }
                    // One failing handler, or a failure while checking handler targets, is logged
                    // here and does not stop the frame from reaching the INFO test below.
                    try
                    {
                        // Without a synchronizer, every subscriber is called on this thread with
                        // no node filter, so a subscriber bound to one node also sees ACKs from
                        // other nodes.
                        if (_Synchronizer == null)
                        {
                            if (ReceiveACK != null)
                            {
                                ReceiveACK(frame.Header); //call back to the hooking classes
                            }
                        }
                        else
                        {
                            // With a synchronizer, each subscriber is considered on its own. A
                            // target that is a NodeAddressAccessor receives the ACK only when its
                            // node matches the frame's source node. Any other target always
                            // receives it. Accepted calls are handed to _Synchronizer.BeginInvoke
                            // instead of running here.
                            foreach (ReceiveACKHandler receiveACKHandler in this.ReceiveACK.GetInvocationList())
                            {
                                // IsAssignableFrom on the target's runtime type is the type test.
                                // The cast after || runs only when that test found a
                                // NodeAddressAccessor, because || skips its right side when the
                                // left side is true.
                                if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveACKHandler.Target.GetType())
                                    || ((NodeAddressAccessor)receiveACKHandler.Target).GetNodeAddress() == frame.Header.Src.node)
                                {
                                    // The header goes in as the only element of the argument
                                    // array, matching ReceiveACKHandler's single parameter.
                                    _Synchronizer.BeginInvoke(receiveACKHandler, new object[] { frame.Header });
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged at Error type and Highest priority against the source node, with
                        // the exception's full ToString text.
                        EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                    }
                }
                // The entry is added to the form again at this point, and this runs whether or not
                // ReceiveACK had subscribers.
                if (traceItem != null)
                {
                    _TraceForm.AddMessageItem(traceItem);
                }

                // An ACK continues to the method switch only if it is also INFO and carries at
                // least one payload byte. This is how a reply that returns data reaches the
                // decoders. A bare acknowledgement stops here.
                if (!IsINFO(frame.Header.Flags) || frame.Payload == null || frame.Payload.Length == 0)
                {
                    // A plain ACK is passed to UndispatchedMessage even when ReceiveACK handlers
                    // ran, and then the method returns.
                    this.UndispatchedMessage(frame);
                    return true;
                }
            }
            // While OnlineMode is off, non-guaranteed subscribe-all and unsubscribe-all frames are
            // ignored. The guaranteed forms still pass. Frames of every other method pass
            // regardless of mode.
            if (!OnlineMode && IsGUARANTEED(frame.Header.Flags) == false)
            {
                if (frame.Header.Method == (ushort)METHODS.IQMSG_SVSUBSCRIBEALL ||
                    frame.Header.Method == (ushort)METHODS.IQMSG_SVUNSUBSCRIBEALL)
                {
                    // Dropped without a trace entry and without UndispatchedMessage.
                    return true;
                }
            }

            //	FRAME DISPATCHED ON METHOD

            try
            {
                // The raw ushort method code is cast to METHODS. A code with no matching case,
                // including one with no named enum value, falls to the default branch.
                METHODS method = (METHODS)frame.Header.Method;
                // Every named case follows one pattern. It decodes the payload, appends the
                // decoded text to the trace, then raises the event if it has subscribers,
                // otherwise records the trace and calls UndispatchedMessage. The cases differ in
                // the message type used, the INFO split and the handler arguments.
                switch (method)
                {
				// Any method without its own case is treated as a custom message. It is raised on
				// HandleCustomMessage with the whole frame, so the payload is left undecoded for
				// the subscriber.
				default:
					// The subscriber receives the trace item and the frame. This branch does not
					// add the trace item to the form or mark it dispatched.
					if (this.HandleCustomMessage != null)
					{
                        try
                        {
                            // Without a synchronizer, all subscribers run here unfiltered. With
                            // one, the same node-address filter used for the other events applies.
                            if (_Synchronizer == null)
                            {
                                if (this.HandleCustomMessage != null)
                                {
                                    // The trace item may be null here when no trace form is open,
                                    // so subscribers receive null in that case.
                                    this.HandleCustomMessage(frame, traceItem);
                                }
                            }
                            else
                            {
                                // Each delegate in the invocation list is considered on its own,
                                // so one subscriber's target type or node does not affect whether
                                // the others are called.
                                foreach (HandleCustomMessageHandler handleCustomMessageHandler in this.HandleCustomMessage.GetInvocationList())
                                {
                                    if (!typeof(NodeAddressAccessor).IsAssignableFrom(handleCustomMessageHandler.Target.GetType())
                                        || ((NodeAddressAccessor)handleCustomMessageHandler.Target).GetNodeAddress() == frame.Header.Src.node)
                                    {
                                        // The array order, frame then trace item, must match
                                        // HandleCustomMessageHandler's parameters because
                                        // BeginInvoke binds them by position.
                                        _Synchronizer.BeginInvoke(handleCustomMessageHandler, new object[] { frame, traceItem });
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while delivering a custom message is logged as an error
                            // against the source node.
                            EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                        }
					}
					else
					{
                        // With no custom-message subscriber, the frame is only recorded in the
                        // trace. It is labelled as a custom message and marked as not dispatched.
                        // This branch does not call UndispatchedMessage.
                        if (traceItem != null)
                        {
                            traceItem._sMessageName += " (Custom Message)";
                            traceItem._bDispatched = false;

                            // The trace text treats the payload as an error layout: a two-byte
                            // code followed by the error text.
                            if (IsERROR(frame.Header.Flags) && traceItem != null)
                            {
                                traceItem._sMessageName += " (ERROR)";
                                traceItem._sMessageData += "Payload:\r\n";
                                traceItem._sMessageData += "Error Code = ";
                                // The first two payload bytes are copied into a TwoByte, Twiddle
                                // reorders them as the other decoders do for byte order, and uval
                                // is printed in decimal. The copy indexes the payload directly, so
                                // the payload needs at least two bytes.
                                TwoByte t = new TwoByte();
                                for (int x = 0; x < 2; x++)
                                {
                                    t[x] = frame.Payload[x];
                                }
                                t.Twiddle();
                                traceItem._sMessageData += string.Format("{0}" + "\r\n", t.uval);
                                traceItem._sMessageData += "Error String = ";
                                // From byte 2 on, each byte becomes one character by a direct
                                // cast. Byte 0x41 becomes 'A', and any byte above 0x7F becomes the
                                // Unicode character with that code.
                                for (int x = 2; x < frame.Payload.Length; x++)
                                {
                                    traceItem._sMessageData += ((char)frame.Payload[x]).ToString();
                                }
                            }
                            // Added after the labels and error text have been appended, so the
                            // form shows the complete entry.
                            _TraceForm.AddMessageItem(traceItem);
                        }
					}


                	break;

                    // DISCO and SET_PROXY share one decoder because their payloads have the same
                    // layout: a disco record followed by optional network-specific address data.
                    // The method code then decides which event is raised. The INFO flag decides
                    // between the info and data record types.
                    case METHODS.IQMSG_DISCO:
                    case METHODS.IQMSG_SET_PROXY:
                        // An INFO frame is a reply carrying a node's own disco record. A frame
                        // without INFO is decoded with the data record type instead.
                        if (IsINFO(frame.Header.Flags))
                        {
                            // The fixed-size record is read from the front of the payload, and
                            // Twiddle converts its fields from wire byte order. SizeOf then tells
                            // where the network-specific data begins.
                            M_IQINFO_DISCO m_discoInfo = new M_IQINFO_DISCO();
                            m_discoInfo.FromByteArray(frame.Payload);
                            m_discoInfo.Twiddle(); // deals with little endian / big endian

                            // netInfo describes how the remote node is reached. Which concrete
                            // type is created depends only on the NetworkID byte in the record.
                            INetInfo netInfo = null;
                            // TCP/IP and UDP/IP records carry an address block after the disco
                            // record. The two are told apart only at construction: TCPIP builds a
                            // TCPIPNetworkInfo and UDPIP builds an AVBNetworkInfo.
                            if (m_discoInfo.NetworkID == (byte)NETWORK_TYPE.IQNET_TCPIP || m_discoInfo.NetworkID == (byte)NETWORK_TYPE.IQNET_UDPIP)
                            {
                                // The payload must hold the whole disco record plus at least
                                // TCPIPNetworkInfo.Size bytes. A shorter frame is dropped here
                                // with no log, no trace entry and no handler call.
                                if (frame.Payload.Length < m_discoInfo.SizeOf() + TCPIPNetworkInfo.Size)
                                {
                                    return true;
                                }

                                // Everything after the disco record is copied into its own buffer.
                                // For example, a 40-byte payload with a 24-byte record gives a
                                // 16-byte buffer holding payload bytes 24 to 39. Any bytes beyond
                                // the fixed address size are passed along as well.
                                int netInfoLength = frame.Payload.Length - m_discoInfo.SizeOf();
                                byte[] netInfoBuffer = new byte[netInfoLength];
                                Buffer.BlockCopy(frame.Payload, m_discoInfo.SizeOf(), netInfoBuffer, 0, netInfoLength);
                                netInfo = (m_discoInfo.NetworkID == (byte)NETWORK_TYPE.IQNET_TCPIP) ? new TCPIPNetworkInfo(netInfoBuffer) : new AVBNetworkInfo(netInfoBuffer);
                            }
                            else if (m_discoInfo.NetworkID == (Byte)(NETWORK_TYPE.IQNET_RS232))
                            {
                                // RS232, USB and FireWire get info objects built without any
                                // payload bytes, so anything after the disco record is ignored for
                                // them.
                                netInfo = new RS232NetInfo();
                            }
                            else if (m_discoInfo.NetworkID == (Byte)(NETWORK_TYPE.IQNET_USB))
                            {
                                netInfo = new USBNetInfo();
                            }
                            else if (m_discoInfo.NetworkID == (Byte)(NETWORK_TYPE.IQNET_FIREWIRE))
                            {
                                netInfo = new FirewireNetInfo();
                            }
                            else
                            {
                                // A network ID outside the known types is logged as a warning with
                                // the full decoded record, but the frame is still dispatched.
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Warning, EventLog.logCategory.Networking, EventLog.logPriority.High, System.DateTime.Now, "DispatchInbound", "Unknown NETWORK_ID: " + m_discoInfo.NetworkID.ToString() + Environment.NewLine + m_discoInfo.ToString());
                                // UnknownNetInfo records the unrecognised ID. It is filled from
                                // the bytes that follow the record only if there are any.
                                netInfo = new UnknownNetInfo(m_discoInfo.NetworkID);
                                // keep the payload that could not be parsed
                                if (frame.Payload.Length > m_discoInfo.SizeOf())
                                {
                                    // parsedLength starts at the byte just past the disco record
                                    // and is passed by ref into FromByteArray, which reads the
                                    // trailing bytes from that offset.
                                    int parsedLength = (int)(m_discoInfo.SizeOf());
                                    netInfo.FromByteArray(frame.Payload, ref parsedLength);
                                }
                            }



                            // Handler takes a copy of the chosen event's delegate. Delegates
                            // cannot be changed once created, so the invocation below uses the
                            // subscriber set as it was at this moment.
                            ReceiveDiscoHandler Handler = null;

                            // An INFO DISCO is raised on ReceiveDiscoInfo, and the decoded record
                            // is added to the trace under a DISCO heading.
                            if (method == METHODS.IQMSG_DISCO)
                            {
                                Handler = this.ReceiveDiscoInfo;

                                if (traceItem != null)
                                {
                                    traceItem._sMessageData += "\r\n" + "(DISCO)" + "\r\n" + "Payload:" + "\r\n" + m_discoInfo.ToString();
                                }
                            }
                            else if (method == METHODS.IQMSG_SET_PROXY)
                            {
                                // An INFO SET_PROXY goes to ReceiveSetProxy, the same event the
                                // data form of SET_PROXY uses below.
                                Handler = this.ReceiveSetProxy;

                                if (traceItem != null)
                                {
                                    traceItem._sMessageData += "\r\n" + "(SET PROXY)" + "\r\n" + "Payload:" + "\r\n" + m_discoInfo.ToString();
                                }
                            }

                            // Null means the chosen event has no subscribers. The frame is then
                            // traced as it is and passed to UndispatchedMessage.
                            if (Handler != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    // Marked dispatched before any subscriber runs, so the trace
                                    // shows it as dispatched even if a handler later throws.
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (Handler != null)
                                        {
                                            // The argument order is node, cost, GUID, maximum
                                            // message size and network ID from the record, then
                                            // destination, source and flags from the header, then
                                            // the network info built above.
                                            Handler(m_discoInfo.Node, m_discoInfo.Cost, m_discoInfo.Guid, m_discoInfo.MaxMessageSize, m_discoInfo.NetworkID, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, netInfo);
                                        }
                                    }
                                    else
                                    {
                                        // The node filter keeps a subscriber that is a
                                        // NodeAddressAccessor from seeing discovery frames from
                                        // other nodes. Other subscribers see every frame.
                                        foreach (ReceiveDiscoHandler receiveDiscoInfo in Handler.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveDiscoInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveDiscoInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                // The array carries the same nine values, in the
                                                // same order, as the direct call.
                                                _Synchronizer.BeginInvoke(receiveDiscoInfo, new object[] { m_discoInfo.Node, m_discoInfo.Cost, m_discoInfo.Guid, m_discoInfo.MaxMessageSize, m_discoInfo.NetworkID, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, netInfo });
                                            }
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // A subscriber's failure is logged against the source node.
                                    // Subscribers later in the list are skipped if the failure
                                    // happens inside the foreach.
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                // With no subscriber, the trace entry is added without being
                                // marked dispatched and the frame goes to UndispatchedMessage.
                                this.UndispatchedMessage(frame);
                            }

                        }
                        else
                        {
                            // The data form carries the same fields under M_IQDATA_DISCO and is
                            // checked and split the same way as the INFO form above.
                            M_IQDATA_DISCO m_discoData = new M_IQDATA_DISCO();
                            m_discoData.FromByteArray(frame.Payload);
                            m_discoData.Twiddle(); // deals with little endian / big endian

                            INetInfo netInfo = null;
                            if (m_discoData.NetworkID == (byte)NETWORK_TYPE.IQNET_TCPIP || m_discoData.NetworkID == (byte)NETWORK_TYPE.IQNET_UDPIP)
                            {
                                // The same length guard as the INFO form: a TCP/IP or UDP/IP frame
                                // too short for its address block is dropped silently.
                                if (frame.Payload.Length < m_discoData.SizeOf() + TCPIPNetworkInfo.Size)
                                {
                                    return true;
                                }

                                int netInfoLength = frame.Payload.Length - m_discoData.SizeOf();
                                byte[] netInfoBuffer = new byte[netInfoLength];
                                Buffer.BlockCopy(frame.Payload, m_discoData.SizeOf(), netInfoBuffer, 0, netInfoLength);
                                // As in the INFO form, TCPIP gets TCPIPNetworkInfo and UDPIP gets
                                // AVBNetworkInfo.
                                netInfo = (m_discoData.NetworkID == (byte)NETWORK_TYPE.IQNET_TCPIP) ? new TCPIPNetworkInfo(netInfoBuffer) : new AVBNetworkInfo(netInfoBuffer);
                            }
                            else if (m_discoData.NetworkID == (Byte)(NETWORK_TYPE.IQNET_RS232))
                            {
                                netInfo = new RS232NetInfo();
                            }
                            else if (m_discoData.NetworkID == (Byte)(NETWORK_TYPE.IQNET_USB))
                            {
                                netInfo = new USBNetInfo();
                            }
                            else if (m_discoData.NetworkID == (Byte)(NETWORK_TYPE.IQNET_FIREWIRE))
                            {
                                netInfo = new FirewireNetInfo();
                            }
                            else
                            {
                                // Unlike the INFO form, an unknown network ID here is only traced
                                // at level 1 and netInfo stays null, so subscribers receive null
                                // for the network info.
                                EventLog.TeltaNexLog.Trace(1, "Invalid network type received");
                            }

                            // A data DISCO is raised on ReceiveDisco and a data SET_PROXY on
                            // ReceiveSetProxy. The trace headings here differ slightly from those
                            // in the INFO form.
                            ReceiveDiscoHandler Handler = null;
                            if (method == METHODS.IQMSG_DISCO)
                            {
                                if (traceItem != null)
                                {
                                    traceItem._sMessageData += "Disco" + "\r\n" + "Payload:" + "\r\n" + m_discoData.ToString();
                                }
                                Handler = this.ReceiveDisco;
                            }
                            else if (method == METHODS.IQMSG_SET_PROXY)
                            {
                                if (traceItem != null)
                                {
                                    traceItem._sMessageData += "SetProxy" + "\r\n" + "Payload:" + "\r\n" + m_discoData.ToString();
                                }
                                Handler = this.ReceiveSetProxy;
                            }

                            // Same dispatch steps as the INFO form, with the record read from
                            // m_discoData.
                            if (Handler != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }

                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (Handler != null)
                                        {
                                            // Argument order matches the INFO call: five record
                                            // fields, three header fields, then netInfo.
                                            Handler(m_discoData.Node, m_discoData.Cost, m_discoData.Guid, m_discoData.MaxMessageSize, m_discoData.NetworkID, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, netInfo);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveDiscoHandler receiveDiscoHandler in Handler.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveDiscoHandler.Target.GetType())
                                                || ((NodeAddressAccessor)receiveDiscoHandler.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                // Each accepted subscriber is queued with the nine
                                                // values in handler order.
                                                _Synchronizer.BeginInvoke(receiveDiscoHandler, new object[] { m_discoData.Node, m_discoData.Cost, m_discoData.Guid, m_discoData.MaxMessageSize, m_discoData.NetworkID, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, netInfo });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                // No subscriber for the chosen event: the frame is traced as not
                                // dispatched and handed to UndispatchedMessage.
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;
                    // GETNETWORKINFO is a request when INFO is clear and a reply when it is set.
                    // The two are raised on separate events with different payload types.
                    case METHODS.IQMSG_GETNETWORKINFO:
                        if (IsINFO(frame.Header.Flags))
                        {
                            // The reply decodes a GUID and a list of network interfaces; the
                            // request further down carries only a GUID.
                            M_IQINFO_GETNETWORKINFO m_getNetInfoInfo = new M_IQINFO_GETNETWORKINFO();
                            m_getNetInfoInfo.FromByteArray(frame.Payload);
                            m_getNetInfoInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getNetInfoInfo.ToString();
                            }
                            // The reply goes to ReceiveGetNetworkInfo with the GUID and interface
                            // list, followed by the header's destination, source and flags.
                            if (this.ReceiveGetNetworkInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetNetworkInfo != null)
                                        {
                                            // Direct call, used when no synchronizer is set. Every
                                            // subscriber receives every reply, whichever node it
                                            // came from.
                                            ReceiveGetNetworkInfo(m_getNetInfoInfo.Guid, m_getNetInfoInfo.networkInfoInterfaces, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        // With a synchronizer, subscribers that are
                                        // NodeAddressAccessor targets receive only replies from
                                        // their own node.
                                        foreach (ReceiveGetNetworkInfoHandler receiveGetNetworkInfo in ReceiveGetNetworkInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetNetworkInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetNetworkInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetNetworkInfo, new object[] { m_getNetInfoInfo.Guid, m_getNetInfoInfo.networkInfoInterfaces, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }

                        }
                        else // NOT INFO
                        {
                            // The request form carries a GUID only. It is raised on
                            // ReceiveGetNetworkInfoRequest so that a subscriber can answer it.
                            M_IQDATA_GETNETWORKINFO m_getNetInfoData = new M_IQDATA_GETNETWORKINFO();
                            m_getNetInfoData.FromByteArray(frame.Payload);
                            m_getNetInfoData.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getNetInfoData.ToString();
                            }
                            // Without a subscriber, a network-info request is passed to
                            // UndispatchedMessage like any other unhandled method.
                            if (this.ReceiveGetNetworkInfoRequest != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetNetworkInfoRequest != null)
                                        {
                                            // The request handler gets the GUID, then destination,
                                            // source and flags.
                                            ReceiveGetNetworkInfoRequest(m_getNetInfoData.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetNetworkInfoRequestHandler receiveGetNetworkInfoRequest in ReceiveGetNetworkInfoRequest.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetNetworkInfoRequest.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetNetworkInfoRequest.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetNetworkInfoRequest, new object[] { m_getNetInfoData.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // REQUESTADDRESS has a single payload form. The decoded address is passed on
                    // to ReceiveRequestAddress.
                    case METHODS.IQMSG_REQUESTADDRESS:	// request unused address from this neighbour
                        M_IQDATA_REQUESTADDRESS m_requestAddress = new M_IQDATA_REQUESTADDRESS();
                        m_requestAddress.FromByteArray(frame.Payload);
                        m_requestAddress.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_requestAddress.ToString();
                        }
                        // Raised with the requested address first and the three header fields
                        // after it.
                        if (this.ReceiveRequestAddress != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveRequestAddress != null)
                                    {
                                        // With no synchronizer, each subscriber runs on this
                                        // thread in subscription order.
                                        ReceiveRequestAddress(m_requestAddress.Address, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    // With a synchronizer, the node filter drops subscribers tied
                                    // to some other node before anything is queued.
                                    foreach (ReceiveRequestAddressHandler receiveRequestAddress in ReceiveRequestAddress.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveRequestAddress.Target.GetType())
                                            || ((NodeAddressAccessor)receiveRequestAddress.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveRequestAddress, new object[] { m_requestAddress.Address, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;
                    // ADDRESSUSED is dispatched from the header alone. No payload is decoded and
                    // no payload text is added to the trace.
                    case METHODS.IQMSG_ADDRESSUSED:     // notification that my address is not unique
                        // Subscribers receive only destination, source and flags. The source is
                        // the node that reported the clash.
                        if (this.ReceiveAddressUsed != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveAddressUsed != null)
                                    {
                                        // Called directly and unfiltered when no synchronizer is
                                        // present.
                                        ReceiveAddressUsed(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    // Each subscriber that passes the node filter is queued
                                    // separately, so they may run at different times on the
                                    // synchronizer's side.
                                    foreach (ReceiveAddressUsedHandler receiveAddressUsed in ReceiveAddressUsed.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveAddressUsed.Target.GetType())
                                            || ((NodeAddressAccessor)receiveAddressUsed.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveAddressUsed, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;
                    // SETADDRESS decodes serial number, node, network ID and network info. All of
                    // them are passed to ReceiveSetAddress.
                    case METHODS.IQMSG_SETADDRESS:		// Used when global addressing is being performed
                        // Decoded and converted from wire byte order before the trace text is
                        // built, so the trace shows converted values.
                        M_IQDATA_SETADDRESS m_setAddress = new M_IQDATA_SETADDRESS();
                        m_setAddress.FromByteArray(frame.Payload);
                        m_setAddress.Twiddle();
                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "\r\n" + "(DISCO)" + "\r\n" + "Payload:" + "\r\n" + m_setAddress.ToString();
                        }
                        if (this.ReceiveSetAddress != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSetAddress != null)
                                    {
                                        // Argument order: serial number, node, network ID, network
                                        // info, then destination, source and flags.
                                        ReceiveSetAddress(m_setAddress.SerialNumber, m_setAddress.Node, m_setAddress.NetworkID, m_setAddress.NetInfo, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    // Subscribers that pass the node filter are queued with the
                                    // same seven values.
                                    foreach (ReceiveSetAddressHandler receiveSetAddress in ReceiveSetAddress.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSetAddress.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSetAddress.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSetAddress, new object[] { m_setAddress.SerialNumber, m_setAddress.Node, m_setAddress.NetworkID, m_setAddress.NetInfo, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        break;
                    // GOODBYE's payload is decoded, but only header fields reach the subscribers,
                    // and the payload text is not added to the trace.
                    case METHODS.IQMSG_GOODBYE:
                        M_IQDATA_GOODBYE m_goodbye = new M_IQDATA_GOODBYE();
                        m_goodbye.FromByteArray(frame.Payload);
                        m_goodbye.Twiddle();

                        // Goodbye frames that carry a mismatched session were already handled in
                        // the session check. This case sees the rest.
                        if (this.ReceiveGoodbye != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveGoodbye != null)
                                    {
                                        // Handlers learn only who is leaving, from the source
                                        // field, and to whom, from the destination field.
                                        ReceiveGoodbye(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    // The node filter lets a per-node subscriber see only the
                                    // goodbye from its own node.
                                    foreach (ReceiveGoodbyeHandler receiveGoodbye in ReceiveGoodbye.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGoodbye.Target.GetType())
                                            || ((NodeAddressAccessor)receiveGoodbye.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveGoodbye, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;
                    // HELLO has one payload layout, holding a session number and a flag mask. The
                    // INFO flag decides between ReceiveHelloInfo for a reply and ReceiveHelloQuery
                    // for a query.
                    case METHODS.IQMSG_HELLO:
                        // Decoded before the handler choice, so both the query and the reply trace
                        // show the session number and flag mask.
                        M_IQDATA_HELLO m_hello = new M_IQDATA_HELLO();
                        m_hello.FromByteArray(frame.Payload);
                        m_hello.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_hello.ToString();
                        }

                        // Holds a copy of whichever hello event is chosen, so a single dispatch
                        // block below serves both.
                        ReceiveHelloHandler receiveHelloHandler = null;

                        // A hello with INFO set is the answer to a hello this side sent. Without
                        // INFO it is a query from the remote side.
                        if (IsINFO(frame.Header.Flags))
                        {
                            receiveHelloHandler = this.ReceiveHelloInfo;
                        }
                        else
                        {
                            receiveHelloHandler = this.ReceiveHelloQuery;
                        }

                        // The frame counts as undispatched only when the chosen event has no
                        // subscribers. Subscribers to the other hello event do not count.
                        if (receiveHelloHandler != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    // Arguments: destination, source, header flags, then the
                                    // payload's session number and flag mask.
                                    receiveHelloHandler(frame.Header.Dest, frame.Header.Src, frame.Header.Flags, m_hello.sessionNo, m_hello.flagMask);
                                }
                                else
                                {
                                    // With a synchronizer, each subscriber is checked against the
                                    // frame's source node before being queued.
                                    foreach (ReceiveHelloHandler receiveHello in receiveHelloHandler.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveHello.Target.GetType())
                                            || ((NodeAddressAccessor)receiveHello.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            // Array order matches the direct call. BeginInvoke
                                            // binds these by position to ReceiveHelloHandler's
                                            // parameters.
                                            _Synchronizer.BeginInvoke(receiveHello, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags, m_hello.sessionNo, m_hello.flagMask });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The log entry names receiveHello in its text, so hello failures
                                // can be told apart from other dispatch errors.
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message", "receiveHello:  " + ex.ToString());
                            }

                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // HIQNET_BRIDGING carries a time value and a GUID. Both are passed on to
                    // ReceiveBridging.
                    case METHODS.IQMSG_HIQNET_BRIDGING:
                        M_IQDATA_HIQNET_BRIDGING m_bridging = new M_IQDATA_HIQNET_BRIDGING();
                        m_bridging.FromByteArray(frame.Payload);
                        m_bridging.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_bridging.ToString();
                        }
                        // The bridging event is the only consumer. Without it, the frame is
                        // undispatched.
                        if (this.ReceiveBridging != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    // This direct call has no null guard of its own; it relies on
                                    // the subscriber check above.
                                    ReceiveBridging(m_bridging.time, m_bridging.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                }
                                else
                                {
                                    // Synchronizer path: a NodeAddressAccessor subscriber receives
                                    // bridging frames only from its own node.
                                    foreach (ReceiveBridgingHandler receiveBridging in ReceiveBridging.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveBridging.Target.GetType())
                                            || ((NodeAddressAccessor)receiveBridging.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            // Array order: time, GUID, destination, source, flags.
                                            _Synchronizer.BeginInvoke(receiveBridging, new object[] { m_bridging.time, m_bridging.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message", "ReceiveBridging:  " + ex.ToString());
                            }

                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;
                    // MULTISVSET carries a list of state-variable values. Unlike most cases, its
                    // synchronized path can route the list to a meter data container or a
                    // subscribe-all aggregator instead of to the event subscribers.
                    case METHODS.IQMSG_MULTISVSET:
                        // The decoded SvList is the only payload field passed on.
                        M_IQDATA_MULTISVSET m_svset = new M_IQDATA_MULTISVSET();

                        m_svset.FromByteArray(frame.Payload);
                        m_svset.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_svset.ToString();
                        }
                        // The subscriber check gates every route below, including the container
                        // routes. Without a ReceiveMultiSvSet subscriber, even meter data is left
                        // undispatched.
                        if (this.ReceiveMultiSvSet != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                // With no synchronizer, the container and aggregator are bypassed
                                // and the list goes straight to ReceiveMultiSvSet.
                                if (this._Synchronizer == null)
                                {
                                    if (this.ReceiveMultiSvSet != null)
                                    {
                                        // Subscribers receive the value list, then destination,
                                        // source and flags.
                                        this.ReceiveMultiSvSet(m_svset.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else if (!IsGUARANTEED(frame.Header.Flags) && this._meterDataContainer != null)
                                {
                                    // With a synchronizer, a non-guaranteed set goes to
                                    // _meterDataContainer and is not raised here. The container
                                    // receives the same four values the event would have.
                                    this._meterDataContainer.AddReceiveMultiSvSet(m_svset.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                }
                                //This section handles progressive subscribe all. if operation mode is
                                //local and guarantee flag set in frame then we know that this is reply to Guaranteed SvSubscribeAll
                                else if(IsGUARANTEED(frame.Header.Flags) && this._subscribeAllAggregator != null && IsGoingOnlineSubscribeAll)
                                {
                                    // A guaranteed set goes to _subscribeAllAggregator while
                                    // IsGoingOnlineSubscribeAll is true and an aggregator exists.
                                    // The existing comment explains why.
                                    this._subscribeAllAggregator.AddReceiveMultiSvSet(m_svset.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                }
                                else
                                {
                                    // If neither container route applies, each subscriber that
                                    // passes the node filter is queued through the synchronizer.
                                    foreach (ReceiveMultiSvSetHandler receiveMultiSvSet in this.ReceiveMultiSvSet.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvSet.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvSet.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvSet, new object[] { m_svset.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }

                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;
                    // MULTIOBJECTSVSET carries values grouped by object as ObjSvList, and uses the
                    // same three routes as MULTISVSET.
                    case METHODS.IQMSG_MULTIOBJECTSVSET:
                        M_IQDATA_MULTIOBJECTSVSET m_obj_svset = new M_IQDATA_MULTIOBJECTSVSET();

                        m_obj_svset.FromByteArray(frame.Payload);
                        m_obj_svset.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_obj_svset.ToString();
                        }
                        if (ReceiveMultiObjectSvSet != null)
                        {
                            // Here the trace entry is added only when the frame is guaranteed. A
                            // non-guaranteed object set that is dispatched leaves no entry in the
                            // trace form.
                            if (traceItem != null && (frame.Header.Flags & FLAGS.IQMSGFLAG_GUARANTEED) != 0)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (this._Synchronizer == null)
                                {
                                    if (this.ReceiveMultiObjectSvSet != null)
                                    {
                                        // Direct path: the object list goes to every subscriber,
                                        // with no container routing.
                                        this.ReceiveMultiObjectSvSet(m_obj_svset.ObjSvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else if (!IsGUARANTEED(frame.Header.Flags) && this._meterDataContainer != null)
                                {
                                    // Non-guaranteed object sets go to the meter data container
                                    // when one exists and a synchronizer is set.
                                    this._meterDataContainer.AddReceiveMultiObjectSvSet(m_obj_svset.ObjSvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                }
                                //This section handles progressive subscribe all. if operation mode is
                                // local and guarantee flag set in frame then we know that this is reply to Guaranteed SvSubscribeAll
                                else if (IsGUARANTEED(frame.Header.Flags) && this._subscribeAllAggregator != null && IsGoingOnlineSubscribeAll)
                                {
                                    // Guaranteed object sets go to the aggregator while a
                                    // subscribe-all is running, with the same test as MULTISVSET.
                                    this._subscribeAllAggregator.AddReceiveMultiObjectSvSet(m_obj_svset.ObjSvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                }
                                else
                                {
                                    // The fallback queues each subscriber that passes the node
                                    // filter, with the object list and header fields.
                                    foreach (ReceiveMultiObjectSvSetHandler receiveMultiObjectSvSet in this.ReceiveMultiObjectSvSet.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiObjectSvSet.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiObjectSvSet.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiObjectSvSet, new object[] { m_obj_svset.ObjSvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;

                    // MULTISVSETPERCENT carries values as percentages. It has no container or
                    // aggregator routing.
                    case METHODS.IQMSG_MULTISVSETPERCENT:
                        M_IQDATA_MULTISVSETPERCENT m_svsetPercent = new M_IQDATA_MULTISVSETPERCENT();

                        m_svsetPercent.FromByteArray(frame.Payload);
                        m_svsetPercent.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_svsetPercent.ToString();
                        }
                        if (this.ReceiveMultiSvSetPercent != null)
                        {
                            // As with MULTIOBJECTSVSET, a dispatched frame reaches the trace form
                            // only when it carries the guaranteed flag.
                            if (traceItem != null && (frame.Header.Flags & FLAGS.IQMSGFLAG_GUARANTEED) != 0)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (this.ReceiveMultiSvSetPercent != null)
                                    {
                                        // Subscribers receive the percent list, then destination,
                                        // source and flags.
                                        this.ReceiveMultiSvSetPercent(m_svsetPercent.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    // With a synchronizer, each subscriber that passes the node
                                    // filter is queued separately.
                                    foreach (ReceiveMultiSvSetPercentHandler receiveMultiSvSetPercent in this.ReceiveMultiSvSetPercent.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvSetPercent.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvSetPercent.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvSetPercent, new object[] { m_svsetPercent.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;

                    // MULTISVGET splits on INFO. A reply carries the read values and goes to
                    // ReceiveMultiSvGetInfo; a request lists what to read and goes to
                    // ReceiveMultiSvGet.
                    case METHODS.IQMSG_MULTISVGET:
                        if (IsINFO(frame.Header.Flags))
                        {
                            // The reply layout uses M_IQINFO_MULTISVGET and the request layout
                            // M_IQDATA_MULTISVGET. Each is converted from wire byte order after
                            // reading.
                            M_IQINFO_MULTISVGET m_svgetInfo = new M_IQINFO_MULTISVGET();
                            m_svgetInfo.FromByteArray(frame.Payload);
                            m_svgetInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_svgetInfo.ToString();
                            }
                            // Only ReceiveMultiSvGetInfo counts for a reply. A reply with no
                            // subscriber there is undispatched, whatever ReceiveMultiSvGet holds.
                            if (this.ReceiveMultiSvGetInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (this.ReceiveMultiSvGetInfo != null)
                                        {
                                            // The reply's SvList goes first, followed by the
                                            // header fields.
                                            this.ReceiveMultiSvGetInfo(m_svgetInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveMultiSvGetInfoHandler receiveMultiSvGetInfo in this.ReceiveMultiSvGetInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGetInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGetInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGetInfo, new object[] { m_svgetInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else // NOT INFO
                        {
                            // The request form decodes the list of state variables being asked
                            // for.
                            M_IQDATA_MULTISVGET m_svgetData = new M_IQDATA_MULTISVGET();
                            m_svgetData.FromByteArray(frame.Payload);
                            m_svgetData.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_svgetData.ToString();
                            }
                            if (this.ReceiveMultiSvGet != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (this.ReceiveMultiSvGet != null)
                                        {
                                            // Subscribers get the requested list and the header,
                                            // which holds the source to answer.
                                            this.ReceiveMultiSvGet(m_svgetData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveMultiSvGetHandler receiveMultiSvGet in this.ReceiveMultiSvGet.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGet.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGet.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGet, new object[] { m_svgetData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // MULTISVGETPERCENT follows the same INFO split as MULTISVGET, with
                    // percent-valued lists on their own pair of events.
                    case METHODS.IQMSG_MULTISVGETPERCENT:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_MULTISVGETPERCENT m_svgetPercentInfo = new M_IQINFO_MULTISVGETPERCENT();
                            m_svgetPercentInfo.FromByteArray(frame.Payload);
                            m_svgetPercentInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_svgetPercentInfo.ToString();
                            }
                            if (ReceiveMultiSvGetPercentInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }

                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveMultiSvGetPercentInfo != null)
                                        {
                                            // Direct call of the percent-info event with the
                                            // decoded list and header fields.
                                            ReceiveMultiSvGetPercentInfo(m_svgetPercentInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }

                                    }
                                    else
                                    {
                                        foreach (ReceiveMultiSvGetPercentInfoHandler receiveMultiSvGetPercentInfo in ReceiveMultiSvGetPercentInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGetPercentInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGetPercentInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGetPercentInfo, new object[] { m_svgetPercentInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // The request form is decoded with the data layout and raised on
                            // ReceiveMultiSvGetPercent.
                            M_IQDATA_MULTISVGETPERCENT m_svgetPercentData = new M_IQDATA_MULTISVGETPERCENT();
                            m_svgetPercentData.FromByteArray(frame.Payload);
                            m_svgetPercentData.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_svgetPercentData.ToString();
                            }
                            if (this.ReceiveMultiSvGetPercent != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (this.ReceiveMultiSvGetPercent != null)
                                        {
                                            // Arguments: requested list, destination, source,
                                            // flags.
                                            this.ReceiveMultiSvGetPercent(m_svgetPercentData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveMultiSvGetPercentHandler receiveMultiSvGetPercent in this.ReceiveMultiSvGetPercent.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGetPercent.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGetPercent.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGetPercent, new object[] { m_svgetPercentData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // MULTISVGETVALUESTRING follows the same INFO split, for values sent as
                    // display strings.
                    case METHODS.IQMSG_MULTISVGETVALUESTRING:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_MULTISVGETVALUESTRING m_svgetValueStringInfo = new M_IQINFO_MULTISVGETVALUESTRING();
                            m_svgetValueStringInfo.FromByteArray(frame.Payload);
                            m_svgetValueStringInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_svgetValueStringInfo.ToString();
                            }
                            if (ReceiveMultiSvGetValueStringInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveMultiSvGetValueStringInfo != null)
                                        {
                                            // A reply's string values go to
                                            // ReceiveMultiSvGetValueStringInfo together with the
                                            // header fields.
                                            ReceiveMultiSvGetValueStringInfo(m_svgetValueStringInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveMultiSvGetValueStringInfoHandler receiveMultiSvGetValueStringInfo in ReceiveMultiSvGetValueStringInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGetValueStringInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGetValueStringInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGetValueStringInfo, new object[] { m_svgetValueStringInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // A request is decoded with the data layout and raised on
                            // ReceiveMultiSvGetValueString.
                            M_IQDATA_MULTISVGETVALUESTRING m_svgetValueStringData = new M_IQDATA_MULTISVGETVALUESTRING();
                            m_svgetValueStringData.FromByteArray(frame.Payload);
                            m_svgetValueStringData.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_svgetValueStringData.ToString();
                            }
                            if (ReceiveMultiSvGetValueString != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveMultiSvGetValueString != null)
                                        {
                                            // Direct call, unfiltered by node, used when no
                                            // synchronizer is set.
                                            ReceiveMultiSvGetValueString(m_svgetValueStringData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveMultiSvGetValueStringHandler receiveMultiSvGetValueString in ReceiveMultiSvGetValueString.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGetValueString.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGetValueString.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGetValueString, new object[] { m_svgetValueStringData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // MULTISVBUMP carries a list of state-variable changes. It has one layout and
                    // one event.
                    case METHODS.IQMSG_MULTISVBUMP:
                        M_IQDATA_MULTISVBUMP m_bump = new M_IQDATA_MULTISVBUMP();

                        m_bump.FromByteArray(frame.Payload);
                        m_bump.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_bump.ToString();
                        }
                        if (this.ReceiveMultiSvBump != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (this.ReceiveMultiSvBump != null)
                                    {
                                        // The bump list goes first, followed by destination,
                                        // source and flags.
                                        this.ReceiveMultiSvBump(m_bump.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveMultiSvBumpHandler receiveMultiSvBump in this.ReceiveMultiSvBump.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvBump.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvBump.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvBump, new object[] { m_bump.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;

                    // MULTISVBUMPPERCENT is the percent form of MULTISVBUMP, with its own event.
                    case METHODS.IQMSG_MULTISVBUMPPERCENT:

                        M_IQDATA_MULTISVBUMPPERCENT m_bumpPercent = new M_IQDATA_MULTISVBUMPPERCENT();

                        m_bumpPercent.FromByteArray(frame.Payload);
                        m_bumpPercent.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_bumpPercent.ToString();
                        }
                        if (this.ReceiveMultiSvBumpPercent != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (this.ReceiveMultiSvBumpPercent != null)
                                    {
                                        // Subscribers receive the percent bump list and the header
                                        // fields.
                                        this.ReceiveMultiSvBumpPercent(m_bumpPercent.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveMultiSvBumpPercentHandler receiveMultiSvBumpPercent in this.ReceiveMultiSvBumpPercent.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvBumpPercent.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvBumpPercent.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvBumpPercent, new object[] { m_bumpPercent.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;
                    // MULTISVGETATTRIBUTES splits on INFO. Unlike most events, the reply's handler
                    // also receives the whole frame as a last argument.
                    case METHODS.IQMSG_MULTISVGETATTRIBUTES:
                        if (IsINFO(frame.Header.Flags))
                        {
                            // The reply decodes an Attributes collection. The request further down
                            // decodes its own Attributes field.
                            M_IQINFO_MULTISVGETATTRIBUTES m_getAttributesInfo = new M_IQINFO_MULTISVGETATTRIBUTES();
                            m_getAttributesInfo.FromByteArray(frame.Payload);
                            m_getAttributesInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getAttributesInfo.ToString();
                            }
                            if (this.ReceiveMultiSvGetAttributesInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (this.ReceiveMultiSvGetAttributesInfo != null)
                                        {
                                            // The frame is passed in as well as the decoded
                                            // attributes, so the handler can read anything the
                                            // decoder did not extract.
                                            this.ReceiveMultiSvGetAttributesInfo(m_getAttributesInfo.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, frame);
                                        }
                                    }
                                    else
                                    {
                                        // Synchronizer path with the usual node filter. The frame
                                        // is included in every queued call.
                                        foreach (ReceiveMultiSvGetAttributesInfoHandler receiveMultiSvGetAttributes in this.ReceiveMultiSvGetAttributesInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGetAttributes.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGetAttributes.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGetAttributes, new object[] { m_getAttributesInfo.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, frame });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else // NOT INFO
                        {
                            // The request form goes to ReceiveMultiSvGetAttributes without the
                            // frame.
                            M_IQDATA_MULTISVGETATTRIBUTES m_getAttributesData = new M_IQDATA_MULTISVGETATTRIBUTES();
                            m_getAttributesData.FromByteArray(frame.Payload);
                            m_getAttributesData.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getAttributesData.ToString();
                            }

                            if (this.ReceiveMultiSvGetAttributes != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        // Called without a null guard of its own; the subscriber
                                        // check above already ensured ReceiveMultiSvGetAttributes
                                        // has subscribers.
                                        this.ReceiveMultiSvGetAttributes(m_getAttributesData.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                    else
                                    {
                                        foreach (ReceiveMultiSvGetAttributesHandler receiveMultiSvGetAttributes in this.ReceiveMultiSvGetAttributes.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvGetAttributes.Target.GetType())
                                                || ((NodeAddressAccessor)receiveMultiSvGetAttributes.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveMultiSvGetAttributes, new object[] { m_getAttributesData.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }

                        break;

                    // MULTISVSETATTRIBUTES has one layout. Like the multi-get reply, its handler
                    // also receives the whole frame.
                    case METHODS.IQMSG_MULTISVSETATTRIBUTES:
                        M_IQDATA_MULTISVSETATTRIBUTES m_multiSvSetAttributesData = new M_IQDATA_MULTISVSETATTRIBUTES();
                        m_multiSvSetAttributesData.FromByteArray(frame.Payload);
                        m_multiSvSetAttributesData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_multiSvSetAttributesData.ToString();
                        }

                        if (ReceiveMultiSvSetAttributes != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveMultiSvSetAttributes != null)
                                    {
                                        // Arguments: attributes, destination, source, flags,
                                        // frame.
                                        ReceiveMultiSvSetAttributes(m_multiSvSetAttributesData.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, frame);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveMultiSvSetAttributesHandler receiveMultiSvSetAttributes in ReceiveMultiSvSetAttributes.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvSetAttributes.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvSetAttributes.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvSetAttributes, new object[] { m_multiSvSetAttributesData.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags, frame });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;
                    // GETATTRIBUTES is the single-target form. A reply carries Attributes and a
                    // request carries the attribute IDs being asked for.
                    case METHODS.IQMSG_GETATTRIBUTES:
                        if (IsINFO(frame.Header.Flags))
                        {

                            M_IQINFO_GETATTRIBUTES m_getAttributesInfo = new M_IQINFO_GETATTRIBUTES();
                            m_getAttributesInfo.FromByteArray(frame.Payload);
                            m_getAttributesInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getAttributesInfo.ToString();
                            }

                            if (this.ReceiveGetAttributesInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetAttributesInfo != null)
                                        {
                                            // The reply's attributes and header fields go to
                                            // ReceiveGetAttributesInfo. The frame itself is not
                                            // passed here.
                                            ReceiveGetAttributesInfo(m_getAttributesInfo.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetAttributesInfoHandler receiveGetAttributesInfo in this.ReceiveGetAttributesInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetAttributesInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetAttributesInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetAttributesInfo, new object[] { m_getAttributesInfo.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else // NOT INFO
                        {
                            // The request form decodes a list of attribute IDs (AIDs) instead of
                            // attribute values.
                            M_IQDATA_GETATTRIBUTES m_getAttributesData = new M_IQDATA_GETATTRIBUTES();
                            m_getAttributesData.FromByteArray(frame.Payload);
                            m_getAttributesData.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getAttributesData.ToString();
                            }
                            if (this.ReceiveGetAttributes != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetAttributes != null)
                                        {
                                            // Request subscribers receive the ID list first, then
                                            // the header fields.
                                            ReceiveGetAttributes(m_getAttributesData.AIDs, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetAttributesHandler receiveGetAttributes in this.ReceiveGetAttributes.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetAttributes.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetAttributes.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetAttributes, new object[] { m_getAttributesData.AIDs, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // SETATTRIBUTES has one layout and passes the decoded Attributes to
                    // ReceiveSetAttributes.
                    case METHODS.IQMSG_SETATTRIBUTES:
                        M_IQDATA_SETATTRIBUTES m_setAttributesData = new M_IQDATA_SETATTRIBUTES();
                        m_setAttributesData.FromByteArray(frame.Payload);
                        m_setAttributesData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_setAttributesData.ToString();
                        }

                        if (this.ReceiveSetAttributes != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSetAttributes != null)
                                    {
                                        // Direct call without the frame, unlike
                                        // MULTISVSETATTRIBUTES.
                                        ReceiveSetAttributes(m_setAttributesData.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSetAttributesHandler receiveSetAttribute in this.ReceiveSetAttributes.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSetAttribute.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSetAttribute.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSetAttribute, new object[] { m_setAttributesData.Attributes, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;

                    // MULTISVSUBSCRIBE carries a subscription list, SubList, which is passed on
                    // unchanged.
                    case METHODS.IQMSG_MULTISVSUBSCRIBE:
                        M_IQDATA_MULTISVSUBSCRIBE m_subscribeData = new M_IQDATA_MULTISVSUBSCRIBE();

                        m_subscribeData.FromByteArray(frame.Payload);
                        m_subscribeData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_subscribeData.ToString();
                        }
                        if (this.ReceiveMultiSvSubscribe != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveMultiSvSubscribe != null)
                                    {
                                        // Subscribers receive the subscription list, then
                                        // destination, source and flags.
                                        ReceiveMultiSvSubscribe(m_subscribeData.SubList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveMultiSvSubscribeHandler receiveMultiSvSubscribeHandler in ReceiveMultiSvSubscribe.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvSubscribeHandler.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvSubscribeHandler.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvSubscribeHandler, new object[] { m_subscribeData.SubList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;


                    // MULTISVSUBSCRIBESTRING carries an address and a subscription list. Both
                    // reach ReceiveMultiSvSubscribeString.
                    case METHODS.IQMSG_MULTISVSUBSCRIBESTRING:
                        M_IQDATA_MULTISVSUBSCRIBESTRING m_multiSubscribeStringData = new M_IQDATA_MULTISVSUBSCRIBESTRING();

                        m_multiSubscribeStringData.FromByteArray(frame.Payload);
                        m_multiSubscribeStringData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_multiSubscribeStringData.ToString();
                        }

                        if (this.ReceiveMultiSvSubscribeString != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveMultiSvSubscribeString != null)
                                    {
                                        // Argument order: address, subscription list, then the
                                        // header fields.
                                        ReceiveMultiSvSubscribeString(m_multiSubscribeStringData.Address, m_multiSubscribeStringData.SubscriptionList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveMultiSvSubscribeStringHandler receiveMultiSvSubscribeStringHandler in ReceiveMultiSvSubscribeString.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvSubscribeStringHandler.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvSubscribeStringHandler.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvSubscribeStringHandler, new object[] { m_multiSubscribeStringData.Address, m_multiSubscribeStringData.SubscriptionList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;


                    // MULTISVSUBSCRIBEPERCENT is the percent-valued subscribe request, with its
                    // own SubList and event.
                    case METHODS.IQMSG_MULTISVSUBSCRIBEPERCENT:
                        M_IQDATA_MULTISVSUBSCRIBEPERCENT m_subscribePercentData = new M_IQDATA_MULTISVSUBSCRIBEPERCENT();

                        m_subscribePercentData.FromByteArray(frame.Payload);
                        m_subscribePercentData.Twiddle();


                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_subscribePercentData.ToString();
                        }
                        if (this.ReceiveMultiSvSubscribePercent != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveMultiSvSubscribePercent != null)
                                    {
                                        // The percent subscription list goes first, followed by
                                        // the header fields.
                                        ReceiveMultiSvSubscribePercent(m_subscribePercentData.SubList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveMultiSvSubscribePercentHandler receiveMultiSvSubscribePercentHandler in ReceiveMultiSvSubscribePercent.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvSubscribePercentHandler.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvSubscribePercentHandler.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvSubscribePercentHandler, new object[] { m_subscribePercentData.SubList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // MULTISVUNSUBSCRIBE carries an address and a subscription list, the same
                    // shape as the string subscribe.
                    case METHODS.IQMSG_MULTISVUNSUBSCRIBE:
                        M_IQDATA_MULTISVUNSUBSCRIBE m_unsubscribeData = new M_IQDATA_MULTISVUNSUBSCRIBE();

                        m_unsubscribeData.FromByteArray(frame.Payload);
                        m_unsubscribeData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_unsubscribeData.ToString();
                        }
                        if (this.ReceiveMultiSvUnsubscribe != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveMultiSvUnsubscribe != null)
                                    {
                                        // Argument order: address, subscription list, destination,
                                        // source, flags.
                                        ReceiveMultiSvUnsubscribe(m_unsubscribeData.Address, m_unsubscribeData.SubscriptionList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveMultiSvUnsubscribeHandler receiveMultiSvUnsubscribe in this.ReceiveMultiSvUnsubscribe.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveMultiSvUnsubscribe.Target.GetType())
                                            || ((NodeAddressAccessor)receiveMultiSvUnsubscribe.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveMultiSvUnsubscribe, new object[] { m_unsubscribeData.Address, m_unsubscribeData.SubscriptionList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;

                    // SVSUBSCRIBEALL raises two events. ReceiveSvSubscription is always called
                    // directly, and then ReceiveSvSubscribeAll is dispatched by the usual steps.
                    // Non-guaranteed subscribe-all frames were already filtered out while offline.
                    case METHODS.IQMSG_SVSUBSCRIBEALL:
                        M_IQDATA_SVSUBSCRIBEALL m_subscribeAllData = new M_IQDATA_SVSUBSCRIBEALL();
                        m_subscribeAllData.FromByteArray(frame.Payload);
                        m_subscribeAllData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_subscribeAllData.ToString();
                        }
                        // ReceiveSvSubscription is raised on this thread even when a synchronizer
                        // is set. It has no node filter and no try block of its own, so an
                        // exception from it goes to the outer catch and ReceiveSvSubscribeAll is
                        // not reached.
                        if (this.ReceiveSvSubscription != null)
                        {
                            // This call also passes the payload's subscribe flags, which the
                            // ReceiveSvSubscribeAll call below does not receive.
                            this.ReceiveSvSubscription(m_subscribeAllData.SubscriberAddress, m_subscribeAllData.SubscriberType,
                                                    m_subscribeAllData.Rate, m_subscribeAllData.Flags, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                        }
                        // Only ReceiveSvSubscribeAll decides whether the frame counts as
                        // dispatched. A subscriber to ReceiveSvSubscription alone still leaves it
                        // undispatched.
                        if (this.ReceiveSvSubscribeAll != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSvSubscribeAll != null)
                                    {
                                        // Arguments: subscriber address, subscriber type, rate,
                                        // then destination, source and flags.
                                        ReceiveSvSubscribeAll(m_subscribeAllData.SubscriberAddress, m_subscribeAllData.SubscriberType, m_subscribeAllData.Rate, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSvSubscribeAllHandler receiveSvSubscribeAll in ReceiveSvSubscribeAll.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSvSubscribeAll.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSvSubscribeAll.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSvSubscribeAll, new object[] { m_subscribeAllData.SubscriberAddress, m_subscribeAllData.SubscriberType, m_subscribeAllData.Rate, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // SVUNSUBSCRIBEALL carries the subscriber's address and type. It is also
                    // dropped earlier while offline unless it is guaranteed.
                    case METHODS.IQMSG_SVUNSUBSCRIBEALL:
                        M_IQDATA_SVUNSUBSCRIBEALL m_unsubscribeAllData = new M_IQDATA_SVUNSUBSCRIBEALL();
                        m_unsubscribeAllData.FromByteArray(frame.Payload);
                        m_unsubscribeAllData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_unsubscribeAllData.ToString();
                        }
                        if (ReceiveSvUnsubscribeAll != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSvUnsubscribeAll != null)
                                    {
                                        // Arguments: subscriber address, subscriber type, then the
                                        // header fields.
                                        ReceiveSvUnsubscribeAll(m_unsubscribeAllData.SubscriberAddress, m_unsubscribeAllData.SubscriberType, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSvUnsubscribeAllHandler receiveSvUnsubscribeAll in ReceiveSvUnsubscribeAll.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSvUnsubscribeAll.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSvUnsubscribeAll.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSvUnsubscribeAll, new object[] { m_unsubscribeAllData.SubscriberAddress, m_unsubscribeAllData.SubscriberType, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;
                    // SUBSCRIBEEVENTLOG decodes a maximum message size and an interest mask. A
                    // server first raises its own server-side event, and then the general event is
                    // dispatched for either role.
                    case METHODS.IQMSG_SUBSCRIBEEVENTLOG:
                        M_IQDATA_SUBSCRIBEEVENTLOG m_subscribeEventLogData = new M_IQDATA_SUBSCRIBEEVENTLOG();
                        m_subscribeEventLogData.FromByteArray(frame.Payload);
                        m_subscribeEventLogData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_subscribeEventLogData.ToString();
                        }
                        // The server event is raised before, and apart from,
                        // ReceiveSubscribeEventLog, so a server with subscribers to both sees the
                        // request twice.
                        if (ApplicationState.IsServer)
                        {
                            if (ServerReceiveSubscribeEventLog != null)
                            {
                                // Called directly on this thread with no synchronizer and no node
                                // filter. An exception from it goes to the outer catch and skips
                                // the dispatch below.
                                ServerReceiveSubscribeEventLog(m_subscribeEventLogData.MaxMessageSize, m_subscribeEventLogData.InterestMask, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                            }
                        }

                        // Whether the frame counts as dispatched depends only on
                        // ReceiveSubscribeEventLog, not on the server event.
                        if (this.ReceiveSubscribeEventLog != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSubscribeEventLog != null)
                                    {
                                        ReceiveSubscribeEventLog(m_subscribeEventLogData.MaxMessageSize, m_subscribeEventLogData.InterestMask, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSubscribeEventLogHandler receiveSubscribeEventLog in this.ReceiveSubscribeEventLog.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSubscribeEventLog.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSubscribeEventLog.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSubscribeEventLog, new object[] { m_subscribeEventLogData.MaxMessageSize, m_subscribeEventLogData.InterestMask, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // EVENTLOGSUBSCRIPTIONDATA delivers a batch of event-log entries. Its Events
                    // collection goes to ReceiveEventLogSubscriptionData.
                    case METHODS.IQMSG_EVENTLOGSUBSCRIPTIONDATA:
                        M_IQDATA_EVENTLOGSUBSCRIPTIONDATA m_eventLogSubscriptionData = new M_IQDATA_EVENTLOGSUBSCRIPTIONDATA();
                        m_eventLogSubscriptionData.FromByteArray(frame.Payload);
                        m_eventLogSubscriptionData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_eventLogSubscriptionData.ToString();
                        }
                        if (this.ReceiveEventLogSubscriptionData != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveEventLogSubscriptionData != null)
                                    {
                                        // Subscribers receive the events, then destination, source
                                        // and flags.
                                        ReceiveEventLogSubscriptionData(m_eventLogSubscriptionData.Events, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveEventLogSubscriptionDataHandler receiveEventLogSubscriptionData in this.ReceiveEventLogSubscriptionData.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveEventLogSubscriptionData.Target.GetType())
                                            || ((NodeAddressAccessor)receiveEventLogSubscriptionData.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveEventLogSubscriptionData, new object[] { m_eventLogSubscriptionData.Events, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;
                    // CREATEVD decodes a VD address, class ID, store action, data type and store
                    // ID. No payload text is added to the trace for this method.
                    case METHODS.IQMSG_CREATEVD:
                        M_IQDATA_CREATEVD m_createVD = new M_IQDATA_CREATEVD();
                        m_createVD.FromByteArray(frame.Payload);
                        m_createVD.Twiddle();
                        // Without a subscriber, the frame is traced with only its header text and
                        // passed to UndispatchedMessage.
                        if (this.ReceiveCreateVD != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveCreateVD != null)
                                    {
                                        // Unlike most events, the header fields come first and the
                                        // five payload fields follow them.
                                        ReceiveCreateVD(frame.Header.Dest, frame.Header.Src, frame.Header.Flags, m_createVD.VdAddr, m_createVD.VdClassId, m_createVD.StoreAction, m_createVD.DataType, m_createVD.StoreId);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveCreateVDHandler receiveCreateVD in ReceiveCreateVD.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveCreateVD.Target.GetType())
                                            || ((NodeAddressAccessor)receiveCreateVD.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveCreateVD, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags, m_createVD.VdAddr, m_createVD.VdClassId, m_createVD.StoreAction, m_createVD.DataType, m_createVD.StoreId });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // ENDCREATEVD decodes only the VD address. As with CREATEVD, the trace shows
                    // only the header.
                    case METHODS.IQMSG_ENDCREATEVD:
                        M_IQDATA_ENDCREATEVD m_endCreateVD = new M_IQDATA_ENDCREATEVD();
                        m_endCreateVD.FromByteArray(frame.Payload);
                        m_endCreateVD.Twiddle();
                        if (this.ReceiveEndCreateVD != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveEndCreateVD != null)
                                    {
                                        // Arguments: destination, source, flags, VD address.
                                        ReceiveEndCreateVD(frame.Header.Dest, frame.Header.Src, frame.Header.Flags, m_endCreateVD.VdAddr);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveEndCreateVDHandler receiveEndCreateVD in ReceiveEndCreateVD.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveEndCreateVD.Target.GetType())
                                            || ((NodeAddressAccessor)receiveEndCreateVD.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveEndCreateVD, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags, m_endCreateVD.VdAddr });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // DESCRIBEVD has no decoded payload; subscribers get only the header fields.
                    case METHODS.IQMSG_DESCRIBEVD:
                        if (this.ReceiveDescribeVD != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveDescribeVD != null)
                                    {
                                        // Direct call with destination, source and flags.
                                        ReceiveDescribeVD(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveDescribeVDHandler receiveDescribeVD in ReceiveDescribeVD.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveDescribeVD.Target.GetType())
                                            || ((NodeAddressAccessor)receiveDescribeVD.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveDescribeVD, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // GETVDLIST splits on INFO. A reply holds a workgroup path and a VD list; a
                    // request holds only the workgroup path.
                    case METHODS.IQMSG_GETVDLIST:
                        if (IsINFO(frame.Header.Flags))
                        {
                            // The reply is decoded once and offered to two events in turn.
                            M_IQINFO_GETVDLIST m_getVD = new M_IQINFO_GETVDLIST();
                            m_getVD.FromByteArray(frame.Payload);
                            m_getVD.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getVD.ToString();
                            }
                            // TargetlessReceiveGetVdListInfo is raised first, to every subscriber,
                            // with no node filter. It does not touch the trace item and does not
                            // count toward dispatch.
                            if (this.TargetlessReceiveGetVdListInfo != null)
                            {
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (TargetlessReceiveGetVdListInfo != null)
                                        {
                                            TargetlessReceiveGetVdListInfo(m_getVD.WorkgroupPath, m_getVD.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }

                                    }
                                    else
                                    {
                                        // Every subscriber is queued through the synchronizer,
                                        // with no target check, which the Targetless name
                                        // reflects.
                                        foreach (ReceiveGetVdListInfoHandler receiveGetVdListInfo in TargetlessReceiveGetVdListInfo.GetInvocationList())
                                        {
                                            _Synchronizer.BeginInvoke(receiveGetVdListInfo, new object[] { m_getVD.WorkgroupPath, m_getVD.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }


                            }
                            // Only ReceiveGetVdListInfo decides whether the reply counts as
                            // dispatched. A reply taken only by the targetless event still goes to
                            // UndispatchedMessage.
                            if (this.ReceiveGetVdListInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetVdListInfo != null)
                                        {
                                            // Arguments: workgroup path, VD list, then
                                            // destination, source and flags, the same order as the
                                            // targetless call.
                                            ReceiveGetVdListInfo(m_getVD.WorkgroupPath, m_getVD.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);

                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetVdListInfoHandler receiveGetVdListInfo in ReceiveGetVdListInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetVdListInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetVdListInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetVdListInfo, new object[] { m_getVD.WorkgroupPath, m_getVD.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else // NOT INFO
                        {
                            // The request form decodes only the workgroup path being asked about.
                            M_IQDATA_GETVDLIST m_getVD = new M_IQDATA_GETVDLIST();
                            m_getVD.FromByteArray(frame.Payload);
                            m_getVD.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getVD.ToString();
                            }
                            if (this.ReceiveGetVdList != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetVdList != null)
                                        {
                                            // Request subscribers receive the workgroup path and
                                            // the header fields.
                                            ReceiveGetVdList(m_getVD.WorkgroupPath, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetVdListHandler receiveGetVdList in ReceiveGetVdList.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetVdList.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetVdList.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetVdList, new object[] { m_getVD.WorkgroupPath, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // SETSVLIST carries a full state-variable list. The decoded SvList goes to
                    // ReceiveSetSvList.
                    case METHODS.IQMSG_SETSVLIST:
                        M_IQDATA_SETSVLIST m_setSvListData = new M_IQDATA_SETSVLIST();
                        m_setSvListData.FromByteArray(frame.Payload);
                        m_setSvListData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_setSvListData.ToString();
                        }

                        if (ReceiveSetSvList != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSetSvList != null)
                                    {
                                        // Arguments: state-variable list, destination, source,
                                        // flags.
                                        ReceiveSetSvList(m_setSvListData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSetSvListHandler receiveSetSVList in this.ReceiveSetSvList.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSetSVList.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSetSVList.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSetSVList, new object[] { m_setSvListData.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // GETSVLIST splits on INFO. The reply carries a list; the request has no
                    // payload and is raised from header fields alone.
                    case METHODS.IQMSG_GETSVLIST:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_GETSVLIST m_getSvListInfo = new M_IQINFO_GETSVLIST();
                            m_getSvListInfo.FromByteArray(frame.Payload);
                            m_getSvListInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getSvListInfo.ToString();
                            }

                            if (ReceiveGetSvListInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetSvListInfo != null)
                                        {
                                            // The reply's list goes to ReceiveGetSvListInfo with
                                            // the header fields.
                                            ReceiveGetSvListInfo(m_getSvListInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetSvListInfoHandler receiveGetSvListInfo in this.ReceiveGetSvListInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetSvListInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetSvListInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetSvListInfo, new object[] { m_getSvListInfo.SvList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // The request branch decodes nothing, so its trace entry has only the
                            // header text.
                            if (ReceiveGetSvList != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetSvList != null)
                                        {
                                            // Request subscribers receive only destination, source
                                            // and flags.
                                            ReceiveGetSvList(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetSvListHandler receiveGetSVList in this.ReceiveGetSvList.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetSVList.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetSVList.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetSVList, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // SETOBJECTLIST carries an object list. ObjList goes to ReceiveSetObjectList.
                    case METHODS.IQMSG_SETOBJECTLIST:
                        M_IQDATA_SETOBJECTLIST m_setObjListData = new M_IQDATA_SETOBJECTLIST();
                        m_setObjListData.FromByteArray(frame.Payload);
                        m_setObjListData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_setObjListData.ToString();
                        }

                        if (ReceiveSetObjectList != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSetObjectList != null)
                                    {
                                        // Arguments: object list, destination, source, flags.
                                        ReceiveSetObjectList(m_setObjListData.ObjList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSetObjectListHandler receiveSetObjectList in this.ReceiveSetObjectList.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSetObjectList.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSetObjectList.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSetObjectList, new object[] { m_setObjListData.ObjList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // GETOBJECTLIST splits on INFO. A reply carries ObjList and a request carries
                    // nothing beyond the header.
                    case METHODS.IQMSG_GETOBJECTLIST:
                        if (IsINFO(frame.Header.Flags))
                        {

                            M_IQINFO_GETOBJECTLIST m_getObjectListInfo = new M_IQINFO_GETOBJECTLIST();
                            m_getObjectListInfo.FromByteArray(frame.Payload);
                            m_getObjectListInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getObjectListInfo.ToString();
                            }

                            if (this.ReceiveGetObjectListInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetObjectListInfo != null)
                                        {
                                            // The reply's object list goes to
                                            // ReceiveGetObjectListInfo together with the header
                                            // fields.
                                            ReceiveGetObjectListInfo(m_getObjectListInfo.ObjList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetObjectListInfoHandler receiveGetObjectListInfo in this.ReceiveGetObjectListInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetObjectListInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetObjectListInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetObjectListInfo, new object[] { m_getObjectListInfo.ObjList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // The request branch raises ReceiveGetObjectList without decoding any
                            // payload.
                            if (this.ReceiveGetObjectList != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetObjectList != null)
                                        {
                                            // Request subscribers see only the header fields,
                                            // whose source says where to answer.
                                            ReceiveGetObjectList(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetObjectListHandler receiveGetObjectList in ReceiveGetObjectList.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetObjectList.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetObjectList.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetObjectList, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // GETVDIOLIST splits on INFO. A reply carries a source node and a VD list; a
                    // request has no payload.
                    case METHODS.IQMSG_GETVDIOLIST:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_GETVDIOLIST m_getVdIoListInfo = new M_IQINFO_GETVDIOLIST();
                            m_getVdIoListInfo.FromByteArray(frame.Payload);
                            m_getVdIoListInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getVdIoListInfo.ToString();
                            }

                            if (this.ReceiveGetVdIoListInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetVdIoListInfo != null)
                                        {
                                            // The reply passes the source node from the payload as
                                            // well as Src from the header. They are separate
                                            // values and both reach the handler.
                                            ReceiveGetVdIoListInfo(m_getVdIoListInfo.SourceNode, m_getVdIoListInfo.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetVdIoListInfoHandler receiveGetVdIoListInfo in ReceiveGetVdIoListInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetVdIoListInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetVdIoListInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetVdIoListInfo, new object[] { m_getVdIoListInfo.SourceNode, m_getVdIoListInfo.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // The request is raised from header fields only, with no payload
                            // decoded.
                            if (ReceiveGetVdIoList != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetVdIoList != null)
                                        {
                                            // Arguments: destination, source, flags.
                                            ReceiveGetVdIoList(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetVdIoListHandler receiveGetVdIoList in ReceiveGetVdIoList.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetVdIoList.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetVdIoList.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetVdIoList, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // SETVDIOLIST carries the same source node and VD list pair as the GETVDIOLIST
                    // reply.
                    case METHODS.IQMSG_SETVDIOLIST:
                        M_IQDATA_SETVDIOLIST m_setVdIoListData = new M_IQDATA_SETVDIOLIST();
                        m_setVdIoListData.FromByteArray(frame.Payload);
                        m_setVdIoListData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_setVdIoListData.ToString();
                        }

                        if (this.ReceiveSetVdIoList != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSetVdIoList != null)
                                    {
                                        // Arguments: source node, VD list, then the header fields.
                                        ReceiveSetVdIoList(m_setVdIoListData.SourceNode, m_setVdIoListData.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSetVdIoListHandler receiveSetVdIoList in ReceiveSetVdIoList.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSetVdIoList.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSetVdIoList.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSetVdIoList, new object[] { m_setVdIoListData.SourceNode, m_setVdIoListData.VdList, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // GETOBJIOLIST splits on INFO. A reply carries separate input and output
                    // routing data; a request has no payload.
                    case METHODS.IQMSG_GETOBJIOLIST:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_GETOBJIOLIST m_getObjectIoListInfo = new M_IQINFO_GETOBJIOLIST();
                            m_getObjectIoListInfo.FromByteArray(frame.Payload);
                            m_getObjectIoListInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getObjectIoListInfo.ToString();
                            }

                            if (ReceiveGetObjIOListInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetObjIOListInfo != null)
                                        {
                                            // Input routing data comes first and output routing
                                            // data second, then the header fields.
                                            ReceiveGetObjIOListInfo(m_getObjectIoListInfo._inputRoutingData, m_getObjectIoListInfo._outputRoutingData, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetObjIOListInfoHandler receiveGetObjIOListInfo in ReceiveGetObjIOListInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetObjIOListInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetObjIOListInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetObjIOListInfo, new object[] { m_getObjectIoListInfo._inputRoutingData, m_getObjectIoListInfo._outputRoutingData, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // The request is raised from header fields only.
                            if (ReceiveGetObjIOList != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetObjIOList != null)
                                        {
                                            // Request subscribers receive destination, source and
                                            // flags.
                                            ReceiveGetObjIOList(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetObjIOListHandler receiveGetObjIOList in ReceiveGetObjIOList.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetObjIOList.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetObjIOList.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetObjIOList, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // SETOBJIOLIST carries the same input and output routing pair as the
                    // GETOBJIOLIST reply.
                    case METHODS.IQMSG_SETOBJIOLIST:
                        // It is decoded with the INFO layout type, which holds the same two
                        // routing fields read by the reply branch above.
                        M_IQINFO_SETOBJIOLIST m_setObjectIoListData = new M_IQINFO_SETOBJIOLIST();
                        m_setObjectIoListData.FromByteArray(frame.Payload);
                        m_setObjectIoListData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_setObjectIoListData.ToString();
                        }

                        if (this.ReceiveSetObjIOList != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveSetObjIOList != null)
                                    {
                                        // Arguments: input routing, output routing, destination,
                                        // source, flags.
                                        ReceiveSetObjIOList(m_setObjectIoListData._inputRoutingData, m_setObjectIoListData._outputRoutingData, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveSetObjIOListHandler receiveSetObjIOList in ReceiveSetObjIOList.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveSetObjIOList.Target.GetType())
                                            || ((NodeAddressAccessor)receiveSetObjIOList.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveSetObjIOList, new object[] { m_setObjectIoListData._inputRoutingData, m_setObjectIoListData._outputRoutingData, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;


                    // STORE decodes an action, a store number, a work path and a scope. All four
                    // go to ReceiveStoreVenue.
                    case METHODS.IQMSG_STORE:
                        M_IQDATA_STORE m_store = new M_IQDATA_STORE();
                        m_store.FromByteArray(frame.Payload);
                        m_store.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_store.ToString();
                        }
                        if (this.ReceiveStoreVenue != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveStoreVenue != null)
                                    {
                                        // Argument order: action, store number, work path, scope,
                                        // then the header fields.
                                        ReceiveStoreVenue(m_store.action, m_store.storeNumber, m_store.workPath, m_store.scope, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveStoreVenueHandler receiveStoreVenue in ReceiveStoreVenue.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveStoreVenue.Target.GetType())
                                            || ((NodeAddressAccessor)receiveStoreVenue.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveStoreVenue, new object[] { m_store.action, m_store.storeNumber, m_store.workPath, m_store.scope, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;


                    // RECALL has the same four fields as STORE and is raised on
                    // ReceiveRecallVenue.
                    case METHODS.IQMSG_RECALL:
                        M_IQDATA_RECALL m_recall = new M_IQDATA_RECALL();
                        m_recall.FromByteArray(frame.Payload);
                        m_recall.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_recall.ToString();
                        }
                        if (this.ReceiveRecallVenue != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveRecallVenue != null)
                                    {
                                        // Argument order matches STORE: action, store number, work
                                        // path, scope, destination, source, flags.
                                        ReceiveRecallVenue(m_recall.action, m_recall.storeNumber, m_recall.workPath, m_recall.scope, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveRecallVenueHandler receiveRecallVenue in ReceiveRecallVenue.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveRecallVenue.Target.GetType())
                                            || ((NodeAddressAccessor)receiveRecallVenue.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveRecallVenue, new object[] { m_recall.action, m_recall.storeNumber, m_recall.workPath, m_recall.scope, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;


                    // GETVENUETABLE splits on INFO. A reply carries the venue mappings and a flag
                    // saying whether local recall data is a string; a request has no payload.
                    case METHODS.IQMSG_GETVENUETABLE:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_GETVENUETABLE m_getVenueTableInfo = new M_IQINFO_GETVENUETABLE();
                            m_getVenueTableInfo.FromByteArray(frame.Payload);
                            m_getVenueTableInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_getVenueTableInfo.ToString();
                            }

                            if (this.ReceiveGetVenueTableInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetVenueTableInfo != null)
                                        {
                                            // The mappings go first, then the string-type flag,
                                            // then the header fields.
                                            ReceiveGetVenueTableInfo(m_getVenueTableInfo._mappings, m_getVenueTableInfo._localRecallDataTypeIsString, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetVenueTableInfoHandler receiveGetVenueTableInfo in ReceiveGetVenueTableInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetVenueTableInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetVenueTableInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetVenueTableInfo, new object[] { m_getVenueTableInfo._mappings, m_getVenueTableInfo._localRecallDataTypeIsString, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else // NOT INFO
                        {
                            // The request branch decodes nothing and raises ReceiveGetVenueTable
                            // from the header alone.
                            if (ReceiveGetVenueTable != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveGetVenueTable != null)
                                        {
                                            // Request subscribers receive destination, source and
                                            // flags.
                                            ReceiveGetVenueTable(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveGetVenueTableHandler receiveGetVenueTable in ReceiveGetVenueTable.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveGetVenueTable.Target.GetType())
                                                || ((NodeAddressAccessor)receiveGetVenueTable.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveGetVenueTable, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // LOCATE carries a time value and a GUID, the same pair as HIQNET_BRIDGING,
                    // but it is raised on its own event.
                    case METHODS.IQMSG_LOCATE:
                        M_IQDATA_LOCATE m_locate = new M_IQDATA_LOCATE();
                        m_locate.FromByteArray(frame.Payload);
                        m_locate.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_locate.ToString();
                        }
                        if (this.ReceiveLocate != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveLocate != null)
                                    {
                                        // Arguments: time, GUID, destination, source, flags.
                                        ReceiveLocate(m_locate.time, m_locate.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveLocateHandler receiveLocate in this.ReceiveLocate.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveLocate.Target.GetType())
                                            || ((NodeAddressAccessor)receiveLocate.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveLocate, new object[] { m_locate.time, m_locate.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;


                    // RESET decodes a GUID. No payload text is added to the trace for it.
                    case METHODS.IQMSG_RESET:
                        M_IQDATA_RESET m_reset = new M_IQDATA_RESET();
                        m_reset.FromByteArray(frame.Payload);
                        m_reset.Twiddle();

                        if (ReceiveReset != null)
                        {

                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveReset != null)
                                    {
                                        // Subscribers get the GUID first, then the header fields.
                                        ReceiveReset(m_reset.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveResetHandler receiveReset in this.ReceiveReset.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveReset.Target.GetType())
                                            || ((NodeAddressAccessor)receiveReset.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveReset, new object[] { m_reset.Guid, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }

                        break;


                    // UNSUBSCRIBEEVENTLOG decodes an interest mask. It mirrors SUBSCRIBEEVENTLOG,
                    // with a server-only event raised before the general one.
                    case METHODS.IQMSG_UNSUBSCRIBEEVENTLOG:
                        M_IQDATA_UNSUBSCRIBEEVENTLOG m_unsubscribeEventLogData = new M_IQDATA_UNSUBSCRIBEEVENTLOG();
                        m_unsubscribeEventLogData.FromByteArray(frame.Payload);
                        m_unsubscribeEventLogData.Twiddle();


                        // The server event is raised first and does not affect whether the frame
                        // counts as dispatched.
                        if (ApplicationState.IsServer)
                        {
                            if (ServerReceiveUnsubscribeEventLog != null)
                            {
                                // Direct call, unfiltered by node. An exception here goes to the
                                // outer catch and the general event below is not raised.
                                ServerReceiveUnsubscribeEventLog(m_unsubscribeEventLogData.InterestMask, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                            }
                        }

                        // Without a ReceiveUnsubscribeEventLog subscriber the frame is
                        // undispatched, even on a server whose server event took it.
                        if (this.ReceiveUnsubscribeEventLog != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveUnsubscribeEventLog != null)
                                    {
                                        ReceiveUnsubscribeEventLog(m_unsubscribeEventLogData.InterestMask, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveUnsubscribeEventLogHandler receiveUnsubscribeEventLog in this.ReceiveUnsubscribeEventLog.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveUnsubscribeEventLog.Target.GetType())
                                            || ((NodeAddressAccessor)receiveUnsubscribeEventLog.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveUnsubscribeEventLog, new object[] { m_unsubscribeEventLogData.InterestMask, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // REQUESTEVENTLOG splits on INFO. The reply carries a batch of events; the
                    // request carries only the header.
                    case METHODS.IQMSG_REQUESTEVENTLOG:
                        if (IsINFO(frame.Header.Flags))
                        {
                            // This is the INFO response to a request for the event log
                            M_IQINFO_REQUESTEVENTLOG m_requestEventLogInfo = new M_IQINFO_REQUESTEVENTLOG();
                            // The reply is decoded into its Events collection, which is all the
                            // handler receives from the payload.
                            m_requestEventLogInfo.FromByteArray(frame.Payload);
                            m_requestEventLogInfo.Twiddle();



                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_requestEventLogInfo.ToString();
                            }

                            if (this.ReceiveRequestEventLogInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveRequestEventLogInfo != null)
                                        {
                                            // Arguments: events, destination, source, flags.
                                            ReceiveRequestEventLogInfo(m_requestEventLogInfo.Events, frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveRequestEventLogInfoHandler receiveRequestEventLogInfo in this.ReceiveRequestEventLogInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveRequestEventLogInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveRequestEventLogInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveRequestEventLogInfo, new object[] { m_requestEventLogInfo.Events, frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // The request branch raises ReceiveRequestEventLog from the header
                            // alone, so a subscriber can send back the log.
                            if (this.ReceiveRequestEventLog != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveRequestEventLog != null)
                                        {
                                            ReceiveRequestEventLog(frame.Header.Dest, frame.Header.Src, frame.Header.Flags);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveRequestEventLogHandler receiveRequestEventLog in this.ReceiveRequestEventLog.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveRequestEventLog.Target.GetType())
                                                || ((NodeAddressAccessor)receiveRequestEventLog.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveRequestEventLog, new object[] { frame.Header.Dest, frame.Header.Src, frame.Header.Flags });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    case METHODS.IQMSG_STARTFLASHSESSION:
                        // On a server this whole case does nothing. The frame gets no trace entry
                        // and is not passed to UndispatchedMessage.
                        if (!ApplicationState.IsServer)	// only handled on the client side
                        {
                            // Decoded only on the client, which is the side that takes part in a
                            // flash session.
                            M_IQDATA_STARTFLASHSESSION m_startFlashSessionData = new M_IQDATA_STARTFLASHSESSION();
                            m_startFlashSessionData.FromByteArray(frame.Payload);
                            m_startFlashSessionData.Twiddle();


                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_startFlashSessionData.ToString();
                            }

                            if (this.ReceiveStartFlashSession != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveStartFlashSession != null)
                                        {
                                            // Flash-session handlers receive the whole header
                                            // instead of separate destination, source and flags,
                                            // plus the flash target from the payload.
                                            ReceiveStartFlashSession(frame.Header, m_startFlashSessionData.flashTarget);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveStartFlashSessionHandler receiveStartFlashSession in this.ReceiveStartFlashSession.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveStartFlashSession.Target.GetType())
                                                || ((NodeAddressAccessor)receiveStartFlashSession.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveStartFlashSession, new object[] { frame.Header, m_startFlashSessionData.flashTarget });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        break;

                    // ENDFLASHSESSION splits on INFO. A reply carries a status and a request
                    // carries a checksum. Both handlers receive the whole header.
                    case METHODS.IQMSG_ENDFLASHSESSION:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_ENDFLASHSESSION m_endFlashSessionInfo = new M_IQINFO_ENDFLASHSESSION();
                            m_endFlashSessionInfo.FromByteArray(frame.Payload);
                            m_endFlashSessionInfo.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_endFlashSessionInfo.ToString();
                            }

                            if (ReceiveEndFlashSessionInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveEndFlashSessionInfo != null)
                                        {
                                            // The reply hands over the header and the status from
                                            // the payload.
                                            ReceiveEndFlashSessionInfo(frame.Header, m_endFlashSessionInfo.status);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveEndFlashSessionInfoHandler receiveEndFlashSessionInfo in this.ReceiveEndFlashSessionInfo.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveEndFlashSessionInfo.Target.GetType())
                                                || ((NodeAddressAccessor)receiveEndFlashSessionInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveEndFlashSessionInfo, new object[] { frame.Header, m_endFlashSessionInfo.status });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }
                        else
                        {
                            // This is the non-INFO request
                            M_IQDATA_ENDFLASHSESSION m_endFlashSessionData = new M_IQDATA_ENDFLASHSESSION();
                            // The request layout holds a checksum. Its decoded text is not added
                            // to the trace.
                            m_endFlashSessionData.FromByteArray(frame.Payload);
                            m_endFlashSessionData.Twiddle();

                            if (this.ReceiveEndFlashSession != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }

                                try
                                {
                                    if (_Synchronizer == null)
                                    {
                                        if (ReceiveEndFlashSession != null)
                                        {
                                            // Request subscribers receive the header and the
                                            // checksum.
                                            ReceiveEndFlashSession(frame.Header, m_endFlashSessionData.checkSum);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ReceiveEndFlashSessionHandler receiveEndFlashSession in this.ReceiveEndFlashSession.GetInvocationList())
                                        {
                                            if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveEndFlashSession.Target.GetType())
                                                || ((NodeAddressAccessor)receiveEndFlashSession.Target).GetNodeAddress() == frame.Header.Src.node)
                                            {
                                                _Synchronizer.BeginInvoke(receiveEndFlashSession, new object[] { frame.Header, m_endFlashSessionData.checkSum });
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                                }
                            }
                            else
                            {
                                if (traceItem != null)
                                {
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                                this.UndispatchedMessage(frame);
                            }
                        }


                        break;
                    // FLASHERASE decodes the address to erase and passes it with the whole header.
                    case METHODS.IQMSG_FLASHERASE:
                        M_IQDATA_FLASHERASE m_flashEraseData = new M_IQDATA_FLASHERASE();
                        m_flashEraseData.FromByteArray(frame.Payload);
                        m_flashEraseData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_flashEraseData.ToString();
                        }

                        if (this.ReceiveFlashErase != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveFlashErase != null)
                                    {
                                        // Arguments: header, erase address.
                                        ReceiveFlashErase(frame.Header, m_flashEraseData.address);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveFlashEraseHandler receiveFlashErase in this.ReceiveFlashErase.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveFlashErase.Target.GetType())
                                            || ((NodeAddressAccessor)receiveFlashErase.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveFlashErase, new object[] { frame.Header, m_flashEraseData.address });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // FLASHWRITE decodes an address and a block of data to write. Both are passed
                    // with the whole header.
                    case METHODS.IQMSG_FLASHWRITE:
                        M_IQDATA_FLASHWRITE m_flashWriteData = new M_IQDATA_FLASHWRITE();
                        m_flashWriteData.FromByteArray(frame.Payload);
                        m_flashWriteData.Twiddle();

                        if (traceItem != null)
                        {
                            traceItem._sMessageData += "Payload:" + "\r\n" + m_flashWriteData.ToString();
                        }

                        if (this.ReceiveFlashWrite != null)
                        {
                            if (traceItem != null)
                            {
                                // Everything is estimated as dispatched by default
                                traceItem._bDispatched = true;
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveFlashWrite != null)
                                    {
                                        // Arguments: header, address, block data.
                                        ReceiveFlashWrite(frame.Header, m_flashWriteData.address, m_flashWriteData.blockData);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveFlashWriteHandler receiveFlashWrite in this.ReceiveFlashWrite.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveFlashWrite.Target.GetType())
                                            || ((NodeAddressAccessor)receiveFlashWrite.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveFlashWrite, new object[] { frame.Header, m_flashWriteData.address, m_flashWriteData.blockData });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        else
                        {
                            if (traceItem != null)
                            {
                                _TraceForm.AddMessageItem(traceItem);
                            }
                            this.UndispatchedMessage(frame);
                        }
                        break;

                    // CABLEDIAG is handled only as an INFO reply, carrying diagnostic data and a
                    // GUID. A frame without INFO matches no branch and gets no trace entry.
                    case METHODS.IQMSG_CABLEDIAG:
                        if (IsINFO(frame.Header.Flags))
                        {
                            M_IQINFO_CABLEDIAG m_DiagData = new M_IQINFO_CABLEDIAG();
                            m_DiagData.FromByteArray(frame.Payload);
                            m_DiagData.Twiddle();

                            if (traceItem != null)
                            {
                                traceItem._sMessageData += "Payload:" + "\r\n" + m_DiagData.ToString();
                            }
                            if (this.ReceiveCableDiagInfo != null)
                            {
                                if (traceItem != null)
                                {
                                    // Everything is estimated as dispatched by default
                                    traceItem._bDispatched = true;
                                    _TraceForm.AddMessageItem(traceItem);
                                }
                            }
                            // The dispatch block sits outside the subscriber check. An exception
                            // raised in it is caught and logged.
                            try
                            {
                                if (_Synchronizer == null)
                                {
                                    if (ReceiveCableDiagInfo != null)
                                    {
                                        // Handlers receive the whole header, the diagnostic data
                                        // and the GUID.
                                        ReceiveCableDiagInfo(frame.Header, m_DiagData.diag_data, m_DiagData.Guid);
                                    }
                                }
                                else
                                {
                                    foreach (ReceiveCableDiagInfoHandler receiveCableDiagInfo in this.ReceiveCableDiagInfo.GetInvocationList())
                                    {
                                        if (!typeof(NodeAddressAccessor).IsAssignableFrom(receiveCableDiagInfo.Target.GetType())
                                            || ((NodeAddressAccessor)receiveCableDiagInfo.Target).GetNodeAddress() == frame.Header.Src.node)
                                        {
                                            _Synchronizer.BeginInvoke(receiveCableDiagInfo, new object[] { frame.Header, m_DiagData.diag_data, m_DiagData.Guid });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Error, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "Error dispatching message ", "Error details:  " + ex.ToString());
                            }
                        }
                        // No undispatched path is taken for this method.
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception from decoding or dispatch in the switch is logged here as a
                // warning against the source node. An exception from FromByteArray comes before
                // any trace entry for the method is added, so the frame leaves nothing in the
                // trace form.
                EventLog.TeltaNexLog.Log(frame.Header.Src.node, EventLog.logType.Warning, EventLog.logCategory.General, EventLog.logPriority.Highest, System.DateTime.Now, "DispatchInbound", ex.ToString());
            }

            // Reached after every case, including logged failures, because the frame has been
            // consumed.
            return true;
        }
	}
}
