namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using HiQnetListener;

	/// <summary>One IQ message: its header and its payload bytes (null for none).</summary>
	public class IQFRAME {
		public IQNetHeader Header = new IQNetHeader();
		public byte[] Payload;

		/// <summary>The frame as sent: header bytes then payload bytes; PayloadLen is taken from the payload.</summary>
		public byte[] ToByteArray() {
			Header.PayloadLen = Payload == null ? 0u : (uint)Payload.Length;
			byte[] h = Header.ToByteArray();
			byte[] all = new byte[h.Length + Header.PayloadLen];
			Buffer.BlockCopy(h, 0, all, 0, h.Length);
			if (Payload != null)
				Buffer.BlockCopy(Payload, 0, all, h.Length, Payload.Length);
			return all;
		}

		/// <summary>
		/// Reads one frame from the stream: the fixed header part, the rest of the header, then the
		/// payload, as the lengths in the header say.
		/// </summary>
		public static IQFRAME Receive(IPhyStream stream, int timeout) {
			byte[] start = stream.Receive(6, timeout);
			if (start == null)
				return null;
			int headerLen = start[1];
			uint total = (uint)((start[2] << 24) | (start[3] << 16) | (start[4] << 8) | start[5]);
			byte[] header = new byte[headerLen];
			Buffer.BlockCopy(start, 0, header, 0, 6);
			byte[] rest = stream.Receive(headerLen - 6, timeout);
			if (rest == null)
				return null;
			Buffer.BlockCopy(rest, 0, header, 6, rest.Length);
			IQFRAME frame = new IQFRAME();
			frame.Header = IQNetHeader.FromByteArray(header);
			if (total > headerLen) {
				frame.Payload = stream.Receive((int)(total - headerLen), timeout);
				if (frame.Payload == null)
					return null;
			}
			return frame;
		}
	}
}
