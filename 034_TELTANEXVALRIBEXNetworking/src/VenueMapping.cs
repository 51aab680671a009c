namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>
	/// One entry of a device's venue table: a venue recall number and the device's own (local)
	/// recall it maps to. Fields in wire order (see M_IQMESSAGE).
	/// </summary>
	public class VenueMapping {
		public ushort VenueRecall;
		public ushort LocalRecall;
	}
}
