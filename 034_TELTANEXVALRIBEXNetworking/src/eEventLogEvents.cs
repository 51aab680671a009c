namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>Message numbers of the event-log messages.</summary>
	public enum eEventLogEvents : ushort {
		RequestEventLog = (ushort)METHODS.IQMSG_REQUESTEVENTLOG,
	}
}
