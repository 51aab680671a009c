using System;
using System.Collections;
using System.Threading;
using EventLog;
using Foundation.Interfaces;
using Utilities;

namespace TELTANEX.VALRIBEX.Networking {
  // The frame side of IQMessaging: building and sending frames, the dispatch thread, the flag
  // tests DispatchInbound uses, error replies, and the send methods callers use that the first
  // part does not have.
  public partial class IQMessaging {
    private static int _sequenceNum;

    /// <summary>Next frame sequence number, shared by every messaging object (wraps at 65535).</summary>
    public static ushort GetSequenceNum() {
      return (ushort)Interlocked.Increment(ref _sequenceNum);
    }

    /// <summary>A frame of the method from Src to Dest with the flags and the next sequence number; no payload yet.</summary>
    public static IQFRAME CreateFrame(ushort method, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = new IQFRAME();
      F.Header.Version = IQTCP.IQNET_CURRENT_VERSION;
      F.Header.Method = method;
      F.Header.Dest = new IQNetAddress(Dest);
      F.Header.Src = new IQNetAddress(Src);
      F.Header.Flags = Flags;
      F.Header.SequenceNum = GetSequenceNum();
      return F;
    }

    public static IQFRAME CreateFrame(METHODS method, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      return CreateFrame((ushort)method, Dest, Src, Flags);
    }

    /// <summary>
    /// Puts the payload (null for none) in network order into the frame and sends it. False when
    /// the frame could not be sent.
    /// </summary>
    public bool SendFrame(IQFRAME Frame, M_IQMESSAGE Payload) {
      try {
        if (Payload != null) {
          Payload.Twiddle();
          Frame.Payload = Payload.ToByteArray();
        }
        SendCustomMessage(Frame);
        return true;
      }
      catch (Exception e) {
        TeltaNexLog.Log(Frame.Header.Dest.node, logType.Error, logCategory.Communication, logPriority.High, DateTime.Now, "SendFrame " + MessageName(Frame.Header.Method), e.ToString());
        return false;
      }
    }

    /// <summary>Dispatches received frames until Stop; waits briefly in the connection when none came.</summary>
    private void ProcessInbound() {
      while (!_bQuitting) {
        try {
          DispatchInbound();
        }
        catch (Exception e) {
          TeltaNexLog.Log(0, logType.Error, logCategory.Communication, logPriority.High, DateTime.Now, "ProcessInbound", e.ToString());
        }
      }
    }

    #region Flags and state
    public static bool IsINFO(ushort Flags) {
      return (Flags & FLAGS.IQMSGFLAG_INFORMATION) != 0;
    }

    public static bool IsERROR(ushort Flags) {
      return (Flags & FLAGS.IQMSGFLAG_ERROR) != 0;
    }

    public static bool IsGUARANTEED(ushort Flags) {
      return (Flags & FLAGS.IQMSGFLAG_GUARANTEED) != 0;
    }

    /// <summary>Sessions cover guaranteed messages only.</summary>
    public bool CanMessageHaveSession(IQFRAME Frame) {
      return IsGUARANTEED(Frame.Header.Flags);
    }

    public bool IsMethodHelloQuery(IQNetHeader Header) {
      return Header.Method == (ushort)METHODS.IQMSG_HELLO && !IsINFO(Header.Flags);
    }

    public bool IsSessionInfoInHeader(IQNetHeader Header) {
      return (Header.Flags & FLAGS.IQMSGFLAG_SESSION_NO) != 0;
    }

    /// <summary>True while the program is online; shared by every messaging object.</summary>
    public bool OnlineMode {
      get { return Interlocked.Read(ref _onlineMode) != 0; }
      set { Interlocked.Exchange(ref _onlineMode, value ? 1 : 0); }
    }

    /// <summary>While true, guaranteed SV sets go to the subscribe-all aggregator.</summary>
    public bool IsGoingOnlineSubscribeAll {
      get { return Interlocked.Read(ref _isGoingOnlineSubscribeAll) != 0; }
      set { Interlocked.Exchange(ref _isGoingOnlineSubscribeAll, value ? 1 : 0); }
    }

    /// <summary>While true, meter SV sets are held and passed on only by ProcessMeterSVsIntoStorage.</summary>
    public bool IsThrottlingSVs {
      get { return Interlocked.Read(ref _isThrottlingSVs) != 0; }
      set { Interlocked.Exchange(ref _isThrottlingSVs, value ? 1 : 0); }
    }

    /// <summary>The method's name without its IQMSG_ prefix, or its number in hex when it has none.</summary>
    public string MessageName(ushort Method) {
      foreach (string name in Enum.GetNames(typeof(METHODS))) {
        if (name.StartsWith("IQMSG_") && (ushort)(METHODS)Enum.Parse(typeof(METHODS), name) == Method) {
          return name.Substring(6);
        }
      }
      return string.Format("0x{0:X4}", Method);
    }
    #endregion

    #region Errors and undispatched frames
    /// <summary>
    /// Answers a frame with an error: the same method back to its sender, with the code and
    /// text in the header and no payload. Guaranteed asks for guaranteed delivery, log writes
    /// the error to the event log too.
    /// </summary>
    public bool SendErrorMessageHeaderOK(IQFRAME Frame, byte ErrorCode, string ErrorString, bool Guaranteed, bool Log) {
      if (Log) {
        TeltaNexLog.Log(Frame.Header.Src.node, logType.Warning, logCategory.Communication, logPriority.Medium, DateTime.Now, "Error reply to " + MessageName(Frame.Header.Method), ErrorString);
      }
      IQFRAME F = CreateFrame(Frame.Header.Method, Frame.Header.Src, Frame.Header.Dest, (ushort)(FLAGS.IQMSGFLAG_ERROR | (Guaranteed ? FLAGS.IQMSGFLAG_GUARANTEED : 0)));
      F.Header.SequenceNum = Frame.Header.SequenceNum;
      F.Header.ErrorCode = ErrorCode;
      F.Header.ErrorString = ErrorString;
      return SendFrame(F, null);
    }

    /// <summary>Tells the hello-error handlers; session and flag mask come from a hello payload when there is one.</summary>
    public void RaiseHelloError(IQFRAME Frame) {
      M_IQDATA_HELLO H = new M_IQDATA_HELLO();
      if (Frame.Header.Method == (ushort)METHODS.IQMSG_HELLO && Frame.Payload != null && Frame.Payload.Length >= H.SizeOf()) {
        H.FromByteArray(Frame.Payload);
      }
      ReceiveHelloHandler handler = ReceiveHelloError;
      if (handler != null) {
        handler(Frame.Header.Dest, Frame.Header.Src, Frame.Header.Flags, H.sessionNo, H.flagMask);
      }
    }

    /// <summary>A frame no handler took: noted in the trace log.</summary>
    public void UndispatchedMessage(IQFRAME Frame) {
      TeltaNexLog.Trace(3, "Undispatched " + MessageName(Frame.Header.Method) + ": " + Frame.Header.ToString(), "IQMessaging");
    }
    #endregion

    #region Send methods
    public bool SendMultiSvGetPercent(ushort[] SvList, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_MULTISVGETPERCENT, Dest, Src, Flags);
      M_IQDATA_MULTISVGETPERCENT M = new M_IQDATA_MULTISVGETPERCENT();
      M.SvList = (ushort[])SvList.Clone();
      return SendFrame(F, M);
    }

    public bool SendGetAttributes(ushort[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_GETATTRIBUTES, Dest, Src, Flags);
      M_IQDATA_GETATTRIBUTES M = new M_IQDATA_GETATTRIBUTES();
      M.AIDs = (ushort[])Attributes.Clone();
      return SendFrame(F, M);
    }

    /// <summary>The attribute values, always flagged as information.</summary>
    public bool SendGetAttributesInfo(ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_GETATTRIBUTES, Dest, Src, (ushort)(Flags | FLAGS.IQMSGFLAG_INFORMATION));
      M_IQINFO_GETATTRIBUTES M = new M_IQINFO_GETATTRIBUTES();
      M.Attributes = (ATTRIB_DATA[])Attributes.Clone();
      return SendFrame(F, M);
    }

    public bool SendSetAttributes(ATTRIB_DATA[] Attributes, IQNetAddress Dest) {
      return SendSetAttributes(Attributes, Dest, MyAddress, 0);
    }

    public bool SendSetAttributes(ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_SETATTRIBUTES, Dest, Src, Flags);
      M_IQDATA_SETATTRIBUTES M = new M_IQDATA_SETATTRIBUTES();
      M.Attributes = (ATTRIB_DATA[])Attributes.Clone();
      return SendFrame(F, M);
    }

    public bool SendMultiSvGetAttributes(MULTI_ATTRIB_LIST_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_MULTISVGETATTRIBUTES, Dest, Src, Flags);
      M_IQDATA_MULTISVGETATTRIBUTES M = new M_IQDATA_MULTISVGETATTRIBUTES();
      M.Attributes = (MULTI_ATTRIB_LIST_DATA[])Attributes.Clone();
      return SendFrame(F, M);
    }

    public bool SendMultiSvSetAttributes(MULTI_ATTRIB_LIST_INFO[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_MULTISVSETATTRIBUTES, Dest, Src, Flags);
      M_IQDATA_MULTISVSETATTRIBUTES M = new M_IQDATA_MULTISVSETATTRIBUTES();
      M.Attributes = (MULTI_ATTRIB_LIST_INFO[])Attributes.Clone();
      return SendFrame(F, M);
    }

    /// <summary>The attributes of several state variables, always flagged as information.</summary>
    public bool SendMultiSvGetAttributesInfo(MULTI_ATTRIB_LIST_INFO[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_MULTISVGETATTRIBUTES, Dest, Src, (ushort)(Flags | FLAGS.IQMSGFLAG_INFORMATION));
      M_IQINFO_MULTISVGETATTRIBUTES M = new M_IQINFO_MULTISVGETATTRIBUTES();
      M.Attributes = (MULTI_ATTRIB_LIST_INFO[])Attributes.Clone();
      return SendFrame(F, M);
    }

    public bool SendSvSubscribeAll(IQNetAddress SubscriberAddress, byte SubscriberType, ushort Rate, bool SensorsOnly, IQNetAddress Dest, IQNetAddress Src) {
      return SendSvSubscribeAll(SubscriberAddress, SubscriberType, Rate, SensorsOnly, Dest, Src, 0);
    }

    /// <summary>Subscribes to every SV of the addressed object; the bool is sent as subscription flag 1.</summary>
    public bool SendSvSubscribeAll(IQNetAddress SubscriberAddress, byte SubscriberType, ushort Rate, bool SensorsOnly, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_SVSUBSCRIBEALL, Dest, Src, Flags);
      M_IQDATA_SVSUBSCRIBEALL M = new M_IQDATA_SVSUBSCRIBEALL();
      M.SubscriberAddress = new IQNetAddress(SubscriberAddress);
      M.SubscriberType = SubscriberType;
      M.Rate = Rate;
      M.Flags = (ushort)(SensorsOnly ? 1 : 0);
      return SendFrame(F, M);
    }

    public bool SendSvUnSubscribeAll(IQNetAddress SubscriberAddress, byte SubscriberType, IQNetAddress Dest, IQNetAddress Src) {
      return SendSvUnSubscribeAll(SubscriberAddress, SubscriberType, Dest, Src, 0);
    }

    public bool SendSvUnSubscribeAll(IQNetAddress SubscriberAddress, byte SubscriberType, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_SVUNSUBSCRIBEALL, Dest, Src, Flags);
      M_IQDATA_SVUNSUBSCRIBEALL M = new M_IQDATA_SVUNSUBSCRIBEALL();
      M.SubscriberAddress = new IQNetAddress(SubscriberAddress);
      M.SubscriberType = SubscriberType;
      return SendFrame(F, M);
    }

    public bool SendStore(byte Action, ushort StoreNumber, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_STORE, Dest, Src, Flags);
      M_IQDATA_STORE M = new M_IQDATA_STORE();
      M.action = Action;
      M.storeNumber = StoreNumber;
      return SendFrame(F, M);
    }

    public bool SendRecall(byte Action, ushort StoreNumber, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_RECALL, Dest, Src, Flags);
      M_IQDATA_RECALL M = new M_IQDATA_RECALL();
      M.action = Action;
      M.storeNumber = StoreNumber;
      return SendFrame(F, M);
    }

    public bool SendReset(IQNetAddress Dest, IQNetAddress Src, GUID_BLOCK_TYPE Guid) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_RESET, Dest, Src, FLAGS.IQMSGFLAG_GUARANTEED);
      M_IQDATA_RESET M = new M_IQDATA_RESET();
      M.Guid = Guid;
      return SendFrame(F, M);
    }

    /// <summary>Time 0xFFFF keeps the locate indicator on, 0 turns it off.</summary>
    public bool SendLocate(ushort Time, GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src) {
      IQFRAME F = CreateFrame(METHODS.IQMSG_LOCATE, Dest, Src, 0);
      M_IQDATA_LOCATE M = new M_IQDATA_LOCATE();
      M.time = Time;
      M.Guid = Guid;
      return SendFrame(F, M);
    }
    #endregion
  }
}
