namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using Foundation.Interfaces;

	/// <summary>Network info of an unknown network id: the bytes are kept as they came.</summary>
	public class UnknownNetInfo : INetInfo {
		public byte NetworkID;
		public byte[] Data = new byte[0];

		public UnknownNetInfo(byte networkID) {
			NetworkID = networkID;
		}

		public Int32 SizeOf() {
			return Data.Length;
		}

		public void ToByteArray(Byte[] array, ref int c) {
			Buffer.BlockCopy(Data, 0, array, c, Data.Length);
			c += Data.Length;
		}

		/// <summary>Takes every byte from c to the end.</summary>
		public void FromByteArray(Byte[] array, ref int c) {
			Data = new byte[array.Length - c];
			Buffer.BlockCopy(array, c, Data, 0, Data.Length);
			c = array.Length;
		}

		public void Twiddle() {
		}
	}
}
