namespace TELTANEX.VALRIBEX.Networking {
	/// <summary>Two bytes read as one 16-bit number; Twiddle swaps them from network order.</summary>
	public class TwoByte {
		private byte[] b = new byte[2];

		public byte this[int i] {
			get { return b[i]; }
			set { b[i] = value; }
		}

		public void Twiddle() {
			byte t = b[0];
			b[0] = b[1];
			b[1] = t;
		}

		/// <summary>The number, byte 0 the low byte.</summary>
		public ushort uval {
			get { return (ushort)(b[0] | (b[1] << 8)); }
		}
	}
}
