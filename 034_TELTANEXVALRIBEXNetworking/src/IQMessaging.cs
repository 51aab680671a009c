/*
 * Sends and traces IQ network messages over one router connection, and exposes events for the
 * messages that arrive. Most Send methods build a frame with CreateFrame from a message method,
 * destination, source and flags, fill a typed payload, and pass both to SendFrame. Their shorter
 * overloads fill in MyAddress as source and 0 as flags, and the Info variants OR in
 * IQMSGFLAG_INFORMATION. Start creates the two SV aggregators and, on its first call, the
 * DispatchThread running ProcessInbound; Stop ends that thread and disposes the aggregators. The
 * aggregator methods therefore only do work between Start and Stop. AddTraceItem records an
 * outgoing frame as a hex dump while a trace form is open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using TELTANEX.VALRIBEX.Networking;
using Foundation.Interfaces;
using Utilities;

namespace TELTANEX.VALRIBEX.Networking {
  public partial class IQMessaging : IIQMessaging, IIQMessagingSendMethods {
    #region Attributes

    /// <summary>
    /// Created by Start and cleared by Stop; while it is non-null, Start does not launch a second
    /// thread.
    /// </summary>
    private Thread _DispatchThread;

    /// <summary>
    /// The connection that frames leave through; its index 0 also supplies the local node for
    /// MyAddress and MyNode.
    /// </summary>
    private Router.GUIConnection _GUIConnection;

    /// <summary>
    /// Both counts are longs so they can be read and written with Interlocked; 5 is the default,
    /// and the short Start overload also passes 5.
    /// </summary>
    private long _discosQueriesToSend = 5;

    private long _discoAnnouncesToSend = 5;

    public long DiscosQueriesToSend {
      get {
        // Interlocked.Read makes the 64-bit read atomic, also in a 32-bit process.
        return Interlocked.Read(ref _discosQueriesToSend);
      }
      set {
        // Writes max(value, 0) through CompareExchange, using the current field value as
        // comparand; for example, -3 is stored as 0.
        Interlocked.CompareExchange(ref _discosQueriesToSend, Math.Max(value, 0), _discosQueriesToSend);
      }
    }

    public long DiscoAnnouncesToSend {
      get {
        return Interlocked.Read(ref _discoAnnouncesToSend);
      }
      set {
        // Clamps the same way as DiscosQueriesToSend, so negative values are stored as 0.
        Interlocked.CompareExchange(ref _discoAnnouncesToSend, Math.Max(value, 0), _discoAnnouncesToSend);
      }
    }

    /// <summary>
    /// Null whenever no trace window is open; AddTraceItem and AddTraceString check it and do
    /// nothing while it is null.
    /// </summary>
    public IQTrace _TraceForm;

    /// <summary>
    /// Tracks whether tracing is on; StartNetworkTrace, StopNetworkTrace and the NetworkTrace
    /// setter return early when it already has the requested value.
    /// </summary>
    private bool _bNetworkTrace;

    /// <summary>
    /// Cleared by Start and set by Stop just before Stop waits for the dispatch thread.
    /// </summary>
    private bool _bQuitting;

    public ISynchronizeInvoke _Synchronizer;

    private int _meterSubscriptionRate;

    private long _isThrottlingSVs = 1;

    /// <summary>
    /// Created by Start, then disposed and set to null by Stop; the null check in
    /// ProcessMeterSVsIntoStorage depends on that.
    /// </summary>
    private SVAggregator _meterDataContainer;

    private SubscribeAllSVAggregator _subscribeAllAggregator;

    private long _isGoingOnlineSubscribeAll;

    private static long _onlineMode;
    /// <summary>
    /// Static; each constructor call overwrites it, so it refers to the most recently created
    /// instance.
    /// </summary>
    public static IQMessaging GlobalMessaging;
    #endregion Attributes

    #region Properties
    /// <summary>
    /// Replacing the connection changes where later frames go and what MyAddress and MyNode return.
    /// </summary>
    public Router.GUIConnection GUIConnection {
      get {
        return _GUIConnection;
      }
      set {
        _GUIConnection = value;
      }
    }
    #endregion Properties

    #region Events

    //message receiver events
    public event ReceiveDiscoHandler ReceiveDisco;
    public event ReceiveDiscoHandler ReceiveDiscoInfo;
    public event ReceiveDiscoHandler ReceiveDiscoFailSafe;
    public event ReceiveDiscoHandler ReceiveDiscoInfoFailSafe;
    public event ReceiveDiscoHandler ReceiveSetProxy;
    public event ReceiveGetNetworkInfoHandler ReceiveGetNetworkInfo;
    public event ReceiveGetNetworkInfoRequestHandler ReceiveGetNetworkInfoRequest;
    public event ReceiveGoodbyeHandler ReceiveGoodbye;
    public event ReceiveHelloHandler ReceiveHelloQuery;
    public event ReceiveHelloHandler ReceiveHelloInfo;
    public event ReceiveHelloHandler ReceiveHelloError;
    public event ReceiveResetHandler ReceiveReset;
    public event ReceiveLocateHandler ReceiveLocate;
    public event ReceiveBridgingHandler ReceiveBridging;
    public event ReceiveMultiSvSetHandler ReceiveMultiSvSet;
    /// <summary>
    /// Invokes subscribers only when at least one handler is attached; with none, the incoming set
    /// is dropped without error.
    /// </summary>
    internal void RaiseReceiveMultiSvSet(SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      if(ReceiveMultiSvSet != null) {
        ReceiveMultiSvSet(SVs, Dest, Src, Flags);
      }
    }
    public event ReceiveMultiObjectSvSetHandler ReceiveMultiObjectSvSet;
    /// <summary>
    /// Raises the event with the same null guard as RaiseReceiveMultiSvSet, but for object-grouped
    /// SV lists.
    /// </summary>
    internal void RaiseReceiveMultiObjectSvSet(OBJ_SV_LIST[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      if(ReceiveMultiObjectSvSet != null) {
        ReceiveMultiObjectSvSet(SVs, Dest, Src, Flags);
      }
    }
    public event ReceiveMultiSvSetPercentHandler ReceiveMultiSvSetPercent;
    public event ReceiveMultiSvGetHandler ReceiveMultiSvGet;
    public event ReceiveMultiSvGetInfoHandler ReceiveMultiSvGetInfo;
    public event ReceiveMultiSvGetPercentHandler ReceiveMultiSvGetPercent;
    public event ReceiveMultiSvGetPercentInfoHandler ReceiveMultiSvGetPercentInfo;
    public event ReceiveMultiSvGetValueStringHandler ReceiveMultiSvGetValueString;
    public event ReceiveMultiSvGetValueStringInfoHandler ReceiveMultiSvGetValueStringInfo;
    public event ReceiveMultiSvBumpHandler ReceiveMultiSvBump;
    public event ReceiveMultiSvBumpPercentHandler ReceiveMultiSvBumpPercent;
    public event ReceiveRequestAddressHandler ReceiveRequestAddress;
    public event ReceiveAddressUsedHandler ReceiveAddressUsed;
    public event ReceiveSetAddressHandler ReceiveSetAddress;
    public event ReceiveMultiSvGetAttributesHandler ReceiveMultiSvGetAttributes;
    public event ReceiveMultiSvGetAttributesInfoHandler ReceiveMultiSvGetAttributesInfo;
    public event ReceiveMultiSvSetAttributesHandler ReceiveMultiSvSetAttributes;
    public event ReceiveGetAttributesHandler ReceiveGetAttributes;
    public event ReceiveGetAttributesInfoHandler ReceiveGetAttributesInfo;
    public event ReceiveSetAttributesHandler ReceiveSetAttributes;
    public event ReceiveMultiSvSubscribeHandler ReceiveMultiSvSubscribe;
    public event ReceiveMultiSvSubscribeStringHandler ReceiveMultiSvSubscribeString;
    public event ReceiveMultiSvSubscribePercentHandler ReceiveMultiSvSubscribePercent;
    public event ReceiveMultiSvUnsubscribeHandler ReceiveMultiSvUnsubscribe;
    public event ReceiveSvSubscribeAllHandler ReceiveSvSubscribeAll;
    public event ReceiveSvSubscriptionHandler ReceiveSvSubscription;
    public event ReceiveSvUnsubscribeAllHandler ReceiveSvUnsubscribeAll;
    public event ReceiveSubscribeEventLogHandler ReceiveSubscribeEventLog;
    public event ServerReceiveSubscribeEventLogHandler ServerReceiveSubscribeEventLog;
    public event ReceiveEventLogSubscriptionDataHandler ReceiveEventLogSubscriptionData;
    public event ReceiveCreateVDHandler ReceiveCreateVD;
    public event ReceiveEndCreateVDHandler ReceiveEndCreateVD;
    public event ReceiveDescribeVDHandler ReceiveDescribeVD;
    public event ReceiveGetVdListHandler ReceiveGetVdList;
    public event ReceiveGetVdListInfoHandler ReceiveGetVdListInfo;
    public event ReceiveGetVdListInfoHandler TargetlessReceiveGetVdListInfo;
    public event ReceiveSetSvListHandler ReceiveSetSvList;
    public event ReceiveGetSvListHandler ReceiveGetSvList;
    public event ReceiveGetSvListInfoHandler ReceiveGetSvListInfo;
    public event ReceiveGetObjectListHandler ReceiveGetObjectList;
    public event ReceiveGetObjectListInfoHandler ReceiveGetObjectListInfo;
    public event ReceiveSetObjectListHandler ReceiveSetObjectList;
    public event ReceiveGetVdIoListHandler ReceiveGetVdIoList;
    public event ReceiveGetVdIoListInfoHandler ReceiveGetVdIoListInfo;
    public event ReceiveSetVdIoListHandler ReceiveSetVdIoList;
    public event ReceiveGetObjIOListHandler ReceiveGetObjIOList;
    public event ReceiveGetObjIOListInfoHandler ReceiveGetObjIOListInfo;
    public event ReceiveSetObjIOListHandler ReceiveSetObjIOList;
    public event ReceiveStoreVenueHandler ReceiveStoreVenue;
    public event ReceiveRecallVenueHandler ReceiveRecallVenue;
    public event ReceiveGetVenueTableHandler ReceiveGetVenueTable;
    public event ReceiveGetVenueTableInfoHandler ReceiveGetVenueTableInfo;
    public event ReceiveUnsubscribeEventLogHandler ReceiveUnsubscribeEventLog;
    public event ServerReceiveUnsubscribeEventLogHandler ServerReceiveUnsubscribeEventLog;
    public event ReceiveRequestEventLogHandler ReceiveRequestEventLog;
    public event ReceiveRequestEventLogInfoHandler ReceiveRequestEventLogInfo;
    public event HandleCustomMessageHandler HandleCustomMessage;
    public event ReceiveStartFlashSessionHandler ReceiveStartFlashSession;
    public event ReceiveEndFlashSessionHandler ReceiveEndFlashSession;
    public event ReceiveEndFlashSessionInfoHandler ReceiveEndFlashSessionInfo;
    public event ReceiveFlashEraseHandler ReceiveFlashErase;
    public event ReceiveFlashWriteHandler ReceiveFlashWrite;
    public event ReceiveCableDiagInfoHandler ReceiveCableDiagInfo;
    public event ReceiveACKHandler ReceiveACK;
    #endregion Events

    #region Constructor

    /// <summary>
    /// Stores the connection and synchronizer and registers this instance as GlobalMessaging; no
    /// thread runs until Start is called.
    /// </summary>
    public IQMessaging(ISynchronizeInvoke syncObject, Router.GUIConnection gc) {
      _GUIConnection = gc;
      _Synchronizer = syncObject;
      GlobalMessaging = this;
    }

    /// <summary>
    /// Returns at once if tracing is already on, so a second call does not show the form again. A
    /// newly created form gets the Closed handler, so closing its window clears _TraceForm.
    /// </summary>
    public void StartNetworkTrace(IntPtr parentHWnd) {
      if(_bNetworkTrace) {
        return;
      }
      _bNetworkTrace = true;

      if(_TraceForm == null) {
        _TraceForm = new IQTrace();
        _TraceForm.Closed += new EventHandler(_TraceForm_Closed);
        // The form's window handle and parentHWnd are passed to WindowWrapper.SetParent, once for
        // each new form.
        WindowWrapper.SetParent(_TraceForm.Handle, parentHWnd);
      }
      _TraceForm.Show();
    }

    /// <summary>
    /// Drops the reference when the window closes, so later trace calls see null and skip adding
    /// items.
    /// </summary>
    private void _TraceForm_Closed(object sender, EventArgs e) {
      _TraceForm = null;
    }

    /// <summary>
    /// Does nothing when tracing is off; otherwise closes and forgets any form, then clears the
    /// flag.
    /// </summary>
    public void StopNetworkTrace() {
      if(!_bNetworkTrace) {
        return;
      }

      if(_TraceForm != null) {
        _TraceForm.Close();
        _TraceForm = null;
      }

      _bNetworkTrace = false;

    }

    /// <summary>
    /// Builds a SEND item from the frame header: the header text, then the string from
    /// IQNetHeader.ToBytes, then the payload as a hex dump. For a payload of 0x0A and 0xFF, the
    /// dump line reads "0A FF " with a trailing space. Nothing is built when no form is open.
    /// </summary>
    public void AddTraceItem(IQFRAME Frame) {
      IQTrace.IQTraceMessageItem M = null;
      if(_TraceForm != null) {
        M = new IQTrace.IQTraceMessageItem();
        M._Dir = IQTrace.IQDirection.SEND;
        M._sMessageName = MessageName(Frame.Header.Method);
        M._nLength = Frame.Header.TotalPacketLength;
        M._From = Frame.Header.Src;
        M._To = Frame.Header.Dest;
        M._frameHeader = Frame.Header;
        M._sMessageData = "Header:\r\n" + Frame.Header.ToString() + "\r\n";
        IQNetHeader nh = new IQNetHeader(Frame.Header);
        M._sFrameData = nh.ToBytes();
        if(Frame.Payload != null) {
          M._sFrameData += "\r\n";
          // Appends two uppercase hex digits and a space per byte, so an n-byte payload adds 3n
          // characters after the line break.
          foreach(byte B1 in Frame.Payload) {
            M._sFrameData += string.Format("{0:X2} ", B1);
          }
        }
        _TraceForm.AddMessageItem(M);
      }
    }

    public void AddTraceString(string Message) {

      if(_TraceForm != null) {
        _TraceForm.AddString(Message);
      }
    }

    /// <summary>
    /// Setting the current value does nothing. Turning it on creates a form if none exists and
    /// shows it; turning it off closes any form and sets _TraceForm to null.
    /// </summary>
    public bool NetworkTrace {
      get {
        return _bNetworkTrace;
      }

      set {
        if(_bNetworkTrace == value) {
          return;
        }
        _bNetworkTrace = value;
        if(value) {
          if(_TraceForm == null) {
            _TraceForm = new IQTrace();
          }
          _TraceForm.Show();
        }
        else {
          if(_TraceForm != null) {
            _TraceForm.Close();
          }

          _TraceForm = null;
        }
      }

    }

    public IQTrace TraceForm {
      get {
        return _TraceForm;
      }
    }

    #endregion Constructor

    #region Public Methods

    /// <summary>
    /// Uses 5 disco announces and 5 disco queries.
    /// </summary>
    public void Start(int meterSubscriptionRate) {
      Start(meterSubscriptionRate, 5, 5);
    }

    /// <summary>
    /// Creates fresh aggregators, stores the rate and resets _bQuitting before checking for an
    /// existing thread; the disco counts and the thread are set only when no thread exists yet.
    /// </summary>
    public void Start(int meterSubscriptionRate, int discoAnnouncestoSend, int discoQueriesToSend) {
      _meterDataContainer = new SVAggregator(this);
      _subscribeAllAggregator = new SubscribeAllSVAggregator(this);
      _meterSubscriptionRate = meterSubscriptionRate;
      _bQuitting = false;
      if(_DispatchThread != null) {
        return;
      }
      // Assigned through the properties, so negative counts are stored as 0.
      DiscoAnnouncesToSend = discoAnnouncestoSend;
      DiscosQueriesToSend = discoQueriesToSend;
      _DispatchThread = new Thread(new ThreadStart(ProcessInbound));
      _DispatchThread.Name = "DispatchThread";
      _DispatchThread.Start();
    }

    public void Stop() {
      if(_DispatchThread == null) {
        return;
      }
      // Sets the quit flag, then waits at most 5000 ms for the thread before clearing it and
      // disposing both aggregators.
      _bQuitting = true;
      _DispatchThread.Join(5000);
      _DispatchThread = null;
      _meterDataContainer.Dispose();
      _meterDataContainer = null;
      _subscribeAllAggregator.Dispose();
      _subscribeAllAggregator = null;
    }

    /// <summary>
    /// Does nothing before Start or after Stop, when the aggregator is null.
    /// </summary>
    public void ProcessMeterSVsIntoStorage() {
      if(_meterDataContainer != null) {
        _meterDataContainer.ProcessSVsIntoStorage();
      }
    }

    /// <summary>
    /// Returns false when there is no aggregator, that is before Start or after Stop; otherwise
    /// returns the aggregator's own result.
    /// </summary>
    public bool ProcessSubscriptionSVsIntoStorage() {
      if(_subscribeAllAggregator != null) {
        return _subscribeAllAggregator.ProcessSVsIntoStorage();
      }
      return false;
    }

    #endregion Public Methods

    #region Send Methods

    /// <summary>
    /// Returns a new address on every read, built from the connection's index 0 value with 0u as
    /// the second argument.
    /// </summary>
    public IQNetAddress MyAddress {
      get {
        return new IQNetAddress(_GUIConnection[0], 0u);
      }
    }
    /// <summary>
    /// Returns the same value that MyAddress uses as its node.
    /// </summary>
    public ushort MyNode {
      get {
        return _GUIConnection[0];
      }
    }

    /// <summary>
    /// Sends a caller-built frame directly on the connection instead of through SendFrame.
    /// PayloadLen is set from the payload, or 0 when it is null, before the length check reads
    /// TotalPacketLength.
    /// </summary>
    public void SendCustomMessage(IQFRAME Frame) {
      if(Frame.Payload == null) {
        Frame.Header.PayloadLen = 0;
      }
      else {
        Frame.Header.PayloadLen = (uint)Frame.Payload.Length;
      }
      // A frame over 64000 bytes is only logged at trace level 1; the send still goes ahead.
      if(Frame.Header.TotalPacketLength > 64000) {
        EventLog.TeltaNexLog.Trace(1, "Custom Message is sending a frame with Header Len > 64000");
      }
      // The trace item is added before the connection sends, so it appears even when the send
      // itself fails.
      AddTraceItem(Frame);
      _GUIConnection.SendFrame(Frame);
    }

    #region IQNet Messages
    /// <summary>
    /// The shorter overloads fill the source with MyAddress and the flags with 0, then forward to
    /// the full overload; the same chain repeats for the other messages below.
    /// </summary>
    public bool SendDisco(IQNetAddress Dest, ushort RequestedKeepAliveRate) {
      return SendDisco(Dest, MyAddress, RequestedKeepAliveRate, 0);
    }

    public bool SendDisco(IQNetAddress Dest, IQNetAddress Src, ushort RequestedKeepAliveRate) {
      return SendDisco(Dest, Src, RequestedKeepAliveRate, 0);
    }

    /// <summary>
    /// The payload's Node is taken from Src, so passing a different source also changes the node
    /// carried in the payload.
    /// </summary>
    public bool SendDisco(IQNetAddress Dest, IQNetAddress Src, ushort RequestedKeepAliveRate, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.DISCO, Dest, Src, Flags);
      M_IQDATA_DISCO D = new M_IQDATA_DISCO();
      D.Node = Src.node;
      D.KeepAlivePeriod = RequestedKeepAliveRate;

      return SendFrame(F, D);
    }

    public bool SendDiscoInfo(IQNetAddress Dest, ushort RequestedKeepAliveRate) {
      return SendDiscoInfo(Dest, MyAddress, RequestedKeepAliveRate, 0);
    }

    public bool SendDiscoInfo(IQNetAddress Dest, ushort RequestedKeepAliveRate, IQNetAddress Src) {
      return SendDiscoInfo(Dest, Src, RequestedKeepAliveRate, 0);
    }

    public bool SendDiscoInfo(IQNetAddress Dest, IQNetAddress Src, ushort RequestedKeepAliveRate, ushort Flags) {
      // The Info form is the same DISCO frame with IQMSGFLAG_INFORMATION ORed into the caller's
      // flags; with flags 0, the result is just that flag.
      return SendDisco(Dest, Src, RequestedKeepAliveRate, (ushort)(Flags | FLAGS.IQMSGFLAG_INFORMATION));
    }

    public bool SendDiscoFailSafe(IQNetAddress Dest) {
      return SendDiscoFailSafe(Dest, MyAddress, 0);
    }

    public bool SendDiscoFailSafe(IQNetAddress Dest, IQNetAddress Src) {
      return SendDiscoFailSafe(Dest, Src, 0);
    }

    /// <summary>
    /// Uses the same DISCO method and payload type as SendDisco, but leaves KeepAlivePeriod unset.
    /// </summary>
    public bool SendDiscoFailSafe(IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.DISCO, Dest, Src, Flags);
      M_IQDATA_DISCO D = new M_IQDATA_DISCO();
      D.Node = Src.node;

      return SendFrame(F, D);
    }

    public bool SendDiscoFailSafeInfo(IQNetAddress Dest) {
      return SendDiscoFailSafeInfo(Dest, MyAddress, 0);
    }

    public bool SendDiscoFailSafeInfo(IQNetAddress Dest, IQNetAddress Src) {
      return SendDiscoFailSafeInfo(Dest, Src, 0);
    }

    public bool SendDiscoFailSafeInfo(IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      return SendDiscoFailSafe(Dest, Src, (ushort)(Flags | FLAGS.IQMSGFLAG_INFORMATION));
    }

    public bool SendGetNetworkInfoRequest(GUID_BLOCK_TYPE Guid, IQNetAddress Dest) {
      return SendGetNetworkInfoRequest(Guid, Dest, MyAddress, 0);
    }
    public bool SendGetNetworkInfoRequest(GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src) {
      return SendGetNetworkInfoRequest(Guid, Dest, Src, 0);
    }

    public bool SendGetNetworkInfoRequest(GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.GETNETWORKINFO, Dest, Src, Flags);
      M_IQDATA_GETNETWORKINFO S = new M_IQDATA_GETNETWORKINFO();
      S.Guid = Guid;
      return SendFrame(F, S);
    }

    /// <summary>
    /// The reply-style M_IQINFO payload goes out with IQMSGFLAG_INFORMATION by default, unlike the
    /// 0 default of the other short overloads.
    /// </summary>
    public bool SendGetNetworkInfo(GUID_BLOCK_TYPE Guid, ArrayList NetworkInfoData, IQNetAddress Dest) {
      return SendGetNetworkInfo(Guid, NetworkInfoData, Dest, MyAddress, FLAGS.IQMSGFLAG_INFORMATION);
    }

    public bool SendGetNetworkInfo(GUID_BLOCK_TYPE Guid, ArrayList NetworkInfoData, IQNetAddress Dest, IQNetAddress Src) {
      return SendGetNetworkInfo(Guid, NetworkInfoData, Dest, Src, FLAGS.IQMSGFLAG_INFORMATION);
    }

    public bool SendGetNetworkInfo(GUID_BLOCK_TYPE Guid, ArrayList NetworkInfoData, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.GETNETWORKINFO, Dest, Src, Flags);
      M_IQINFO_GETNETWORKINFO M = new M_IQINFO_GETNETWORKINFO();
      M.Guid = Guid;
      // The ArrayList is stored by reference, unlike the arrays that other senders clone.
      M.networkInfoInterfaces = NetworkInfoData;

      return SendFrame(F, M);
    }

    public bool SendSetProxy(IQNetAddress Dest) {
      return SendSetProxy(Dest, MyAddress, 0);
    }

    public bool SendSetProxy(IQNetAddress Dest, IQNetAddress Src) {
      return SendSetProxy(Dest, Src, 0);
    }

    /// <summary>
    /// Reuses the disco payload, with only Node filled in from Src.
    /// </summary>
    public bool SendSetProxy(IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.SETPROXY, Dest, Src, Flags);
      M_IQDATA_DISCO D = new M_IQDATA_DISCO();
      D.Node = Src.node;

      return SendFrame(F, D);
    }

    public bool SendRequestAddress(ushort Address, IQNetAddress Dest) {
      return SendRequestAddress(Address, Dest, MyAddress, 0);
    }

    public bool SendRequestAddress(ushort Address, IQNetAddress Dest, IQNetAddress Src) {
      return SendRequestAddress(Address, Dest, Src, 0);
    }

    public bool SendRequestAddress(ushort Address, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.REQUESTADDRESS, Dest, Src, Flags);
      M_IQDATA_REQUESTADDRESS RA = new M_IQDATA_REQUESTADDRESS();
      RA.Address = Address;
      return SendFrame(F, RA);
    }

    public bool SendAddressUsed(IQNetAddress Dest) {
      return SendAddressUsed(Dest, MyAddress, 0);
    }

    public bool SendAddressUsed(IQNetAddress Dest, IQNetAddress Src) {
      return SendAddressUsed(Dest, Src, 0);
    }

    public bool SendAddressUsed(IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.ADDRESSUSED, Dest, Src, Flags);
      // ADDRESSUSED carries no payload, so null is passed to SendFrame.
      return SendFrame(F, null);
    }

    public bool SendSetAddress(byte[] SerialNr, ushort NewNode, NETWORK_ID NetID, INetInfo NetInfo, IQNetAddress Dest) {
      return SendSetAddress(SerialNr, NewNode, NetID, NetInfo, Dest, MyAddress, 0);
    }

    public bool SendSetAddress(byte[] SerialNr, ushort NewNode, NETWORK_ID NetID, INetInfo NetInfo, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.SETADDRESS, Dest, Src, Flags);
      M_IQDATA_SETADDRESS SA = new M_IQDATA_SETADDRESS();
      // SerialNr is cloned, so a null serial number throws NullReferenceException here; NetID is
      // narrowed to a byte for the payload.
      SA.SerialNumber = (byte[])SerialNr.Clone();
      SA.Node = NewNode;
      SA.NetworkID = (byte)NetID;
      SA.NetInfo = NetInfo;

      return SendFrame(F, SA);
    }

    public bool SendGoodbye(IQNetAddress Dest) {
      return SendGoodbye(Dest, MyAddress, 0);
    }

    public bool SendGoodbye(IQNetAddress Dest, IQNetAddress Src) {
      return SendGoodbye(Dest, Src, 0);
    }

    public bool SendGoodbye(IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.GOODBYE, Dest, Src, Flags);
      M_IQDATA_GOODBYE GB = new M_IQDATA_GOODBYE();
      // The goodbye payload carries the source node.
      GB.address = Src.node;
      return SendFrame(F, GB);
    }

    public bool SendHello(IQNetAddress dest, ushort sessionNo) {
      // Always sent from MyAddress with only IQMSGFLAG_GUARANTEED; no overload takes a source or
      // extra flags.
      IQFRAME F = CreateFrame(METHODS.HELLO, dest, MyAddress, FLAGS.IQMSGFLAG_GUARANTEED);
      M_IQDATA_HELLO H = new M_IQDATA_HELLO();
      H.sessionNo = sessionNo;

      return SendFrame(F, H);
    }

    public bool SendHelloInfo(IQNetAddress dest, ushort localSessionNo, ushort remoteSessionNo) {
      // Adds IQMSGFLAG_SESSION_NO, puts the remote session number in the header and the local one
      // in the payload. With local 3 and remote 7, the header holds 7 and the payload 3.
      IQFRAME F = CreateFrame(METHODS.HELLO, dest, MyAddress, (ushort)(FLAGS.IQMSGFLAG_GUARANTEED | FLAGS.IQMSGFLAG_INFORMATION | FLAGS.IQMSGFLAG_SESSION_NO));
      F.Header.SessionNo = remoteSessionNo;
      M_IQDATA_HELLO H = new M_IQDATA_HELLO();
      H.sessionNo = localSessionNo;
      return SendFrame(F, H);
    }

    public bool SendHiQnetBridging(ushort time, GUID_BLOCK_TYPE guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      // A null guid returns false before any frame is created.
      if(guid == null) {
        return false;
      }
      IQFRAME F = CreateFrame(METHODS.BRIDGING, Dest, Src, Flags);
      M_IQDATA_HIQNET_BRIDGING BR = new M_IQDATA_HIQNET_BRIDGING();
      BR.time = time;
      BR.Guid = guid;
      return SendFrame(F, BR);
    }

    public bool SendStartFlashSession(byte FlashTarget, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_STARTFLASHSESSION, Dest, Src, Flags);
      M_IQDATA_STARTFLASHSESSION M = new M_IQDATA_STARTFLASHSESSION();
      M.flashTarget = FlashTarget;
      return SendFrame(F, M);
    }

    public bool SendFlashErase(uint Address, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_FLASHERASE, Dest, Src, Flags);
      M_IQDATA_FLASHERASE M = new M_IQDATA_FLASHERASE();
      M.address = Address;
      return SendFrame(F, M);
    }

    public bool SendFlashWrite(uint Address, byte[] BlockData, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_FLASHWRITE, Dest, Src, Flags);
      M_IQDATA_FLASHWRITE M = new M_IQDATA_FLASHWRITE();
      M.address = Address;
      // The block is cloned, so later writes to the caller's buffer do not reach this message; a
      // null block throws NullReferenceException here.
      M.blockData = (byte[])BlockData.Clone();
      return SendFrame(F, M);
    }

    /// <summary>The request form; the device answers with an information frame carrying its status.</summary>
    public bool SendEndFlashSession(uint CheckSum, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_ENDFLASHSESSION, Dest, Src, Flags);
      M_IQDATA_ENDFLASHSESSION M = new M_IQDATA_ENDFLASHSESSION();
      M.checkSum = CheckSum;
      return SendFrame(F, M);
    }

    #endregion IQNet Messages

    #region Virtual Device Usage

    /// <summary>
    /// Each SV list sender copies the caller's array with Array.Clone, a shallow copy: the message
    /// gets its own array, but elements of a reference type would still be shared.
    /// </summary>
    public bool SendMultiSvSet(SV_DATA_VAL[] SvList, IQNetAddress Dest) {
      return SendMultiSvSet(SvList, Dest, MyAddress, 0);
    }

    public bool SendMultiSvSet(SV_DATA_VAL[] SvList, IQNetAddress Dest, IQNetAddress Src) {
      return SendMultiSvSet(SvList, Dest, Src, 0);
    }

    public bool SendMultiSvSet(SV_DATA_VAL[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.MULTISVSET, Dest, Src, Flags);
      M_IQDATA_MULTISVSET M = new M_IQDATA_MULTISVSET();
      // A null SvList throws NullReferenceException at Clone, after CreateFrame has already run.
      M.SvList = (SV_DATA_VAL[])SvList.Clone();
      return SendFrame(F, M);
    }

    public bool SendMultiObjectSvSet(OBJ_SV_LIST[] ObjSvList, IQNetAddress Dest) {
      return SendMultiObjectSvSet(ObjSvList, Dest, MyAddress, 0);
    }

    public bool SendMultiObjectSvSet(OBJ_SV_LIST[] ObjSvList, IQNetAddress Dest, IQNetAddress Src) {
      return SendMultiObjectSvSet(ObjSvList, Dest, Src, 0);
    }

    public bool SendMultiObjectSvSet(OBJ_SV_LIST[] ObjSvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.MULTIOBJECTSVSET, Dest, Src, Flags);
      M_IQDATA_MULTIOBJECTSVSET M = new M_IQDATA_MULTIOBJECTSVSET();
      // Makes the same shallow array copy as SendMultiSvSet, here for object-grouped lists.
      M.ObjSvList = (OBJ_SV_LIST[])ObjSvList.Clone();
      return SendFrame(F, M);
    }

    public bool SendMultiSvSetPercent(SV_DATA_PERCENT[] SvList, IQNetAddress Dest) {
      return SendMultiSvSetPercent(SvList, Dest, MyAddress, 0);
    }

    public bool SendMultiSvSetPercent(SV_DATA_PERCENT[] SvList, IQNetAddress Dest, IQNetAddress Src) {
      return SendMultiSvSetPercent(SvList, Dest, Src, 0);
    }

    public bool SendMultiSvSetPercent(SV_DATA_PERCENT[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.MULTISVSETPERCENT, Dest, Src, Flags);
      M_IQDATA_MULTISVSETPERCENT M = new M_IQDATA_MULTISVSETPERCENT();
      M.SvList = (SV_DATA_PERCENT[])SvList.Clone();
      return SendFrame(F, M);
    }

    public bool SendMultiSvGet(ushort[] SvList, IQNetAddress Dest) {
      return SendMultiSvGet(SvList, Dest, MyAddress, 0);
    }

    public bool SendMultiSvGet(ushort[] SvList, IQNetAddress Dest, IQNetAddress Src) {
      return SendMultiSvGet(SvList, Dest, Src, 0);
    }

    /// <summary>
    /// The request form carries a plain ushort list; the answer form, SendMultiSvGetInfo, carries
    /// SV_DATA_VAL entries.
    /// </summary>
    public bool SendMultiSvGet(ushort[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.MULTISVGET, Dest, Src, Flags);
      M_IQDATA_MULTISVGET M = new M_IQDATA_MULTISVGET();
      M.SvList = (ushort[])SvList.Clone();
      return SendFrame(F, M);
    }

    public bool SendMultiSvGetInfo(SV_DATA_VAL[] SvList, IQNetAddress Dest) {
      return SendMultiSvGetInfo(SvList, Dest, MyAddress, 0);
    }

    public bool SendMultiSvGetInfo(SV_DATA_VAL[] SvList, IQNetAddress Dest, IQNetAddress Src) {
      return SendMultiSvGetInfo(SvList, Dest, Src, 0);
    }

    public bool SendMultiSvGetInfo(SV_DATA_VAL[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      // Uses the MULTISVGET method like the request, but adds IQMSGFLAG_INFORMATION after
      // CreateFrame and sends an M_IQINFO payload; the flag and payload type set this frame apart
      // from SendMultiSvGet.
      IQFRAME F = CreateFrame(METHODS.MULTISVGET, Dest, Src, Flags);
      F.Header.Flags |= FLAGS.IQMSGFLAG_INFORMATION;
      M_IQINFO_MULTISVGET M = new M_IQINFO_MULTISVGET();
      M.SvList = (SV_DATA_VAL[])SvList.Clone();
      return SendFrame(F, M);
    }

    /// <summary>
    /// Forwards with MyAddress as source and flags 0 to the four-argument overload.
    /// </summary>
    public bool SendMultiSvGetPercent(ushort[] SvList, IQNetAddress Dest) {
      return SendMultiSvGetPercent(SvList, Dest, MyAddress, 0);
    }

    #endregion Virtual Device Usage
    #endregion Send Methods
  }
}
