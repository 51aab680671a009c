namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Collections.Generic;
	using System.Text;
	using HiQnetListener;
	using Utilities;

	/// <summary>
	/// Header of an IQ frame. On the wire (big-endian, HiQnet v2): Version (1), HeaderLen (1),
	/// TotalPacketLength (4), Src (6) at byte 6, Dest (6) at byte 12, Method (2), Flags (2),
	/// HopCount (1), SequenceNum (2) = 25 bytes; then ErrorCode (1) and ErrorString (2-byte byte
	/// count, UTF-16BE) when Flags has IQMSGFLAG_ERROR, and SessionNo (2) when it has
	/// IQMSGFLAG_SESSION_NO.
	/// </summary>
	public class IQNetHeader {
		public byte Version = SockConst.HIQNET_VERSION;
		public uint PayloadLen;
		public IQNetAddress Src = new IQNetAddress();
		public IQNetAddress Dest = new IQNetAddress();
		public ushort Method;
		public ushort Flags;
		public byte HopCount = 5;
		public ushort SequenceNum;
		public byte ErrorCode;
		public string ErrorString = "";
		public ushort SessionNo;

		public IQNetHeader() {
		}

		/// <summary>A copy; the addresses are copied too.</summary>
		public IQNetHeader(IQNetHeader h) {
			Version = h.Version;
			PayloadLen = h.PayloadLen;
			Src = new IQNetAddress(h.Src);
			Dest = new IQNetAddress(h.Dest);
			Method = h.Method;
			Flags = h.Flags;
			HopCount = h.HopCount;
			SequenceNum = h.SequenceNum;
			ErrorCode = h.ErrorCode;
			ErrorString = h.ErrorString;
			SessionNo = h.SessionNo;
		}

		/// <summary>Bytes of the header, which grows with the error and session parts.</summary>
		public byte HeaderLen {
			get {
				int len = SockConst.HIQNET_HEADERLEN;
				if ((Flags & FLAGS.IQMSGFLAG_ERROR) != 0)
					len += 3 + Encoding.BigEndianUnicode.GetByteCount(ErrorString ?? "");
				if ((Flags & FLAGS.IQMSGFLAG_SESSION_NO) != 0)
					len += 2;
				return (byte)len;
			}
		}

		/// <summary>Header plus payload bytes.</summary>
		public uint TotalPacketLength {
			get { return HeaderLen + PayloadLen; }
		}

		public uint Length {
			get { return TotalPacketLength; }
		}

		public byte[] ToByteArray() {
			List<byte> b = new List<byte>();
			b.Add(Version);
			b.Add(HeaderLen);
			Big(b, TotalPacketLength, 4);
			Address(b, Src);
			Address(b, Dest);
			Big(b, Method, 2);
			Big(b, Flags, 2);
			b.Add(HopCount);
			Big(b, SequenceNum, 2);
			if ((Flags & FLAGS.IQMSGFLAG_ERROR) != 0) {
				byte[] s = Encoding.BigEndianUnicode.GetBytes(ErrorString ?? "");
				b.Add(ErrorCode);
				Big(b, (uint)s.Length, 2);
				b.AddRange(s);
			}
			if ((Flags & FLAGS.IQMSGFLAG_SESSION_NO) != 0)
				Big(b, SessionNo, 2);
			return b.ToArray();
		}

		/// <summary>Reads a whole header (h.Length == the HeaderLen byte); PayloadLen follows from the total.</summary>
		public static IQNetHeader FromByteArray(byte[] h) {
			IQNetHeader r = new IQNetHeader();
			int c = 0;
			r.Version = h[c++];
			c++;
			uint total = (uint)Big(h, ref c, 4);
			r.Src = Address(h, ref c);
			r.Dest = Address(h, ref c);
			r.Method = (ushort)Big(h, ref c, 2);
			r.Flags = (ushort)Big(h, ref c, 2);
			r.HopCount = h[c++];
			r.SequenceNum = (ushort)Big(h, ref c, 2);
			if ((r.Flags & FLAGS.IQMSGFLAG_ERROR) != 0) {
				r.ErrorCode = h[c++];
				int n = (int)Big(h, ref c, 2);
				r.ErrorString = Encoding.BigEndianUnicode.GetString(h, c, n);
				c += n;
			}
			if ((r.Flags & FLAGS.IQMSGFLAG_SESSION_NO) != 0)
				r.SessionNo = (ushort)Big(h, ref c, 2);
			r.PayloadLen = total - (uint)h.Length;
			return r;
		}

		/// <summary>The header bytes as upper-case hex pairs, each followed by a space.</summary>
		public string ToBytes() {
			StringBuilder sb = new StringBuilder();
			foreach (byte x in ToByteArray())
				sb.AppendFormat("{0:X2} ", x);
			return sb.ToString();
		}

		public override string ToString() {
			return string.Format("Version={0} HeaderLen={1} Length={2} Src={3} Dest={4} Method=0x{5:X4} Flags=0x{6:X4} Hop={7} Seq={8}{9}{10}",
				Version, HeaderLen, TotalPacketLength, Src, Dest, Method, Flags, HopCount, SequenceNum,
				(Flags & FLAGS.IQMSGFLAG_ERROR) != 0 ? " Error=" + ErrorCode + " '" + ErrorString + "'" : "",
				(Flags & FLAGS.IQMSGFLAG_SESSION_NO) != 0 ? " Session=" + SessionNo : "");
		}

		private static void Big(List<byte> b, uint v, int size) {
			for (int i = size - 1; i >= 0; i--)
				b.Add((byte)(v >> (8 * i)));
		}

		private static uint Big(byte[] h, ref int c, int size) {
			uint v = 0;
			for (int i = 0; i < size; i++)
				v = (v << 8) | h[c++];
			return v;
		}

		private static void Address(List<byte> b, IQNetAddress a) {
			Big(b, a.node, 2);
			b.Add(a.vd);
			Big(b, a.obj, 3);
		}

		private static IQNetAddress Address(byte[] h, ref int c) {
			ushort node = (ushort)Big(h, ref c, 2);
			byte vd = h[c++];
			return new IQNetAddress(node, vd, Big(h, ref c, 3));
		}
	}
}
