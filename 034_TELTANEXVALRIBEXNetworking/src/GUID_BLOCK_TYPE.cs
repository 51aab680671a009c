namespace TELTANEX.VALRIBEX.Networking {
	using System;

	/// <summary>
	/// A device's 16-byte GUID (its serial number). Two blocks with the same bytes are equal, so a
	/// block can key a dictionary.
	/// </summary>
	public class GUID_BLOCK_TYPE {
		public const int SIZE = 16;

		private byte[] guid = new byte[SIZE];

		public GUID_BLOCK_TYPE() {
		}

		/// <summary>Copies the first 16 bytes of the serial number (fewer if it is shorter).</summary>
		public GUID_BLOCK_TYPE(byte[] serialNumber) {
			Buffer.BlockCopy(serialNumber, 0, guid, 0, Math.Min(SIZE, serialNumber.Length));
		}

		public byte[] Guid {
			get { return guid; }
			set { guid = value; }
		}

		public override bool Equals(object obj) {
			GUID_BLOCK_TYPE other = obj as GUID_BLOCK_TYPE;
			if (other == null || other.guid.Length != guid.Length)
				return false;
			for (int i = 0; i < guid.Length; i++)
				if (other.guid[i] != guid[i])
					return false;
			return true;
		}

		public override int GetHashCode() {
			int h = 17;
			foreach (byte b in guid)
				h = h * 31 + b;
			return h;
		}

		public override string ToString() {
			return BitConverter.ToString(guid);
		}
	}
}
