namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>
	/// One device event-log entry as an event-log message carries it; the public fields, in
	/// order, are its wire layout (see M_IQMESSAGE).
	/// </summary>
	public class EventLogData {
		public ushort Category;
		public ushort EventID;
		public byte Priority;
		public uint SequenceNum;
		public string Date = "";
		public string Time = "";
		public string Info = "";
		public byte[] EventData = new byte[0];
	}
}
