namespace Foundation.Interfaces {
	using System;

	/// <summary>
	/// Network-specific part of a disco, set-address or network-info message. Bytes are written
	/// and read at offset c, which moves past them; Twiddle swaps multi-byte numbers between host
	/// and network order.
	/// </summary>
	public interface INetInfo {
		Int32 SizeOf();
		void ToByteArray(Byte[] array, ref int c);
		void FromByteArray(Byte[] array, ref int c);
		void Twiddle();
	}
}
